/*
 * Locks the parent button until a rewarded video is watched. In Awake, unless RemoveAds is 1 or
 * the parent's name is already stored as 1 in PlayerPrefs, every input component on the parent is
 * disabled; otherwise VideoWatched unlocks it. RewardedVideoAdCaller stores this object's name
 * under ObjectToFind and asks the WatchVideo component on RewardedVideoCaller to show an ad.
 * VideoWatched saves the unlock and destroys this overlay, while TempUnLock re-enables input and
 * destroys the overlay without saving.
 */
using UnityEngine;

public class WatchVideoCaller : MonoBehaviour {

    private string myName;
    private string myParentName;

	private void Awake()
    {
        // This runs before the lock check, so it applies whether or not the parent ends up locked.
        if (gameObject.GetComponent<tk2dButton>())
        {
            gameObject.GetComponent<tk2dButton>().targetObject = gameObject;
        }

        // Both the lock path and the unlock path read gameObject.transform.parent, so this object
        // must have a parent.
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            if (!hasVideoWatched())
            {
                if (gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>())
                {
                    gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>().enabled = false;
                }
                if (gameObject.transform.parent.GetComponent<BoxCollider2D>())
                {
                    gameObject.transform.parent.GetComponent<BoxCollider2D>().enabled = false;
                }
                if (gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>())
                {
                    gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>().enabled = false;
                }
                if (gameObject.transform.parent.GetComponent<BoxCollider>())
                {
                    gameObject.transform.parent.GetComponent<BoxCollider>().enabled = false;
                }
                if (gameObject.transform.parent.GetComponent<tk2dButton>())
                {
                    gameObject.transform.parent.GetComponent<tk2dButton>().enabled = false;
                }
            }
            else
            {
                VideoWatched();
            }
        }
        else
        {
            VideoWatched();
        }

    }


    public bool hasVideoWatched()
    {
        Debug.Log("hasVideoWatched : " + PlayerPrefs.GetInt(gameObject.name));
        // The flag is keyed by the parent's name, so parents with the same name share one flag. A
        // missing key reads as 0, so on a fresh install the parent starts locked.
        if (PlayerPrefs.GetInt(gameObject.transform.parent.name) == 1)
        {
            return true;
        }
        return false;
    }


    public void RewardedVideoAdCaller()
    {
        MainMenuButton.ClickSounds();
        // Does nothing when there is no active object named RewardedVideoCaller.
        if (GameObject.Find("RewardedVideoCaller") && GameObject.Find("RewardedVideoCaller").activeInHierarchy)
        {
            PlayerPrefs.SetString("ObjectToFind", gameObject.name);
            GameObject.Find("RewardedVideoCaller").GetComponent<WatchVideo>().SendMessage("ShowRewardedAd");
        }
    }

    public void VideoWatched()
    {

        // Saving 1 under the parent's name makes hasVideoWatched return true in later Awake calls,
        // so the unlock carries across sessions.
        PlayerPrefs.SetInt(gameObject.transform.parent.name, 1);
        if (gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>())
        {
            gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }
        if (gameObject.transform.parent.GetComponent<BoxCollider2D>())
        {
            gameObject.transform.parent.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>())
        {
            gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }
        if (gameObject.transform.parent.GetComponent<BoxCollider>())
        {
            gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
        }
        if (gameObject.transform.parent.GetComponent<tk2dButton>())
        {
            gameObject.transform.parent.GetComponent<tk2dButton>().enabled = true;
        }

        // Destroying this object removes the overlay; Unity completes the destroy at the end of
        // the frame.
        Destroy(gameObject);

    }




    /// <summary>
    /// Unlocks the same way as VideoWatched but saves nothing, so the parent is locked again the
    /// next time this object's Awake runs.
    /// </summary>
    public void TempUnLock()
    {

        if (gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>())
        {
            gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }
        if (gameObject.transform.parent.GetComponent<BoxCollider2D>())
        {
            gameObject.transform.parent.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>())
        {
            gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }
        if (gameObject.transform.parent.GetComponent<BoxCollider>())
        {
            gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
        }
        if (gameObject.transform.parent.GetComponent<tk2dButton>())
        {
            gameObject.transform.parent.GetComponent<tk2dButton>().enabled = true;
        }

        Destroy(gameObject);

    }


    private void Update() {

	}
}
