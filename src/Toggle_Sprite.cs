/*
 * Blinks a sprite for as long as the object is enabled. A coroutine waits, shows
 * spritesToToggle[1], waits again, restores spritesToToggle[0], and then plays an attached
 * AudioSource if one exists. It changes a SpriteRenderer when one is present and otherwise a UI
 * Image.
 */
using UnityEngine;
using System.Collections;

public class Toggle_Sprite : MonoBehaviour {

    public Sprite[] spritesToToggle;
    public bool onOffRandomly;
    [Range(0, 5)]
    public float onOffAfterTime = 1f;
    public float minRange = 1f;
    public float maxRange = 3f;

    // Use this for initialization
    void OnEnable () {

        // With onOffRandomly set, each enable picks a new interval between minRange and maxRange
        // and overwrites the inspector value. For example, 1 to 3 might give 2.4 seconds, which is
        // then used for both waits.
        if (onOffRandomly)
        {
            onOffAfterTime = Random.Range(minRange, maxRange);
        }    
        StartCoroutine(Toggle());

    }


    /// <summary>
    /// spritesToToggle needs at least two entries, and one full blink cycle takes two intervals.
    /// </summary>
    public IEnumerator Toggle()
    {
        while (true)
        {

            yield return new WaitForSeconds(onOffAfterTime);
         
            if (this.gameObject.GetComponent<SpriteRenderer>() == null)
            {
                this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = spritesToToggle[1];
                yield return new WaitForSeconds(onOffAfterTime);
                this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = spritesToToggle[0];
                if (this.gameObject.GetComponent<AudioSource>() != null)
                {
                    this.gameObject.GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[1];
                yield return new WaitForSeconds(onOffAfterTime);
                this.gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[0];
                if (this.gameObject.GetComponent<AudioSource>() != null)
                {
                    this.gameObject.GetComponent<AudioSource>().Play();
                }
            }

        }
    }

}
