/*
 * On click, plays sounds and particles, moves the object under trolly and jumps it to a random
 * local spot while shrinking it, then disables its button so it moves only once.
 */
using UnityEngine;
using DG.Tweening;
public class functionClicking : MonoBehaviour
{

	// Use this for initialization

    void Awake()
    {
        // Points the tk2dButton at this object so the button's messages are sent here.
        GetComponent<tk2dButton>().targetObject = this.gameObject;
    }

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnClickFuntion()
    {
        float x = Random.Range(-0.14f, 0.57f);
        MainMenuButton.ClickSounds();
        float y = Random.Range(-0.4f, -0.11f);
        MainMenuButton.apriciationSounds(); 
        GameObject.Find("myPart").GetComponent<ParticleSystem>().Play();
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 21;
        transform.parent = GameObject.Find("trolly").transform;
        GetComponent<tk2dButton>().enabled = false;
        transform.DOLocalJump(new Vector3(x, y, 0), 1, 1, 1);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.4f, 0.4f, 1), "time", 1f, "Easetype", iTween.EaseType.easeInOutBack));
    }
}
