/*
 * Forwards taps to another object: OnEnable adds a BoxCollider2D if missing, and Update calls
 * SendMessageToTraget on TragetObject when a began touch hits that collider.
 */
using UnityEngine;

public class ClickedDetactorAds : MonoBehaviour {

    public GameObject TragetObject;
    public string SendMessageToTraget;

    void OnEnable()
    {
        if (!gameObject.GetComponent<BoxCollider2D>())
        {
            gameObject.AddComponent<BoxCollider2D>();
        }
    }

    void Update()
    {
        if ((Utility.getTouched_Phase2D(0) == TouchPhase.Began) && Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
        {
            if (TragetObject != null)
            {
                TragetObject.SendMessage(SendMessageToTraget);
            }
           
        }
    }
}
