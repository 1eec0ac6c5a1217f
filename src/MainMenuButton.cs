/*
 * Manages the main menu's three panels and the Escape key. Showing a panel sets DialogOpen and
 * turns off every input component on the Buttons array; HideAllPanel reverses both. The "escbtn"
 * preference makes Escape alternate between opening a dialog and closing it. The "RateUs"
 * preference, set once the store page is opened, decides whether Escape offers rating or exit. The
 * static sound helpers load a random clip from Resources and play it through scene objects found
 * by name, so those objects must exist in any scene that calls them.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour {

    [SerializeField] GameObject ExistPanel;
    [SerializeField] GameObject InAppBuy;
    [SerializeField] GameObject RateUs;
    [SerializeField] GameObject[] Buttons;
    /// <summary>
    /// True while a panel is shown, so Escape closes it instead of opening another.
    /// </summary>
    bool DialogOpen = false;
    public static AudioClip audio1;
    public static AudioClip audio2;

    // Use this for initialization
    void Awake () {
       
    }
	
	// Update is called once per frame
	void Update () {
        // In scene index 1, the first Escape (escbtn 0) opens Rate Us, or Exit once RateUs is 1,
        // and the next Escape hides all panels. In other scenes, Escape only closes an open
        // dialog.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!DialogOpen)
            {
                if (Application.loadedLevel == 1)
                {
                    if (PlayerPrefs.GetInt("escbtn") == 0)
                    {
                        PlayerPrefs.SetInt("escbtn", 1);
                        if (PlayerPrefs.GetInt("RateUs") == 0)
                        {
                            RateUsShow();
                        }
                        else
                        {
                            ExitPanelShow();
                        }
                    }
                    else
                    {
                        PlayerPrefs.SetInt("escbtn", 0);
                        HideAllPanel();
                    }
                }
            }
            else
            {
                PlayerPrefs.SetInt("escbtn", 0);
                HideAllPanel();
            }
        }
	}

    public void ExitPanelShow()
    {
        ClickSounds();
        DialogOpen = true;
        DisableAllButtons();
        ExistPanel.SetActive(true);
        InAppBuy.SetActive(false);
        RateUs.SetActive(false);
    }
    /// <summary>
    /// Calls no ClickSounds itself, but DisableAllButtons still plays one.
    /// </summary>
    public void InAppBuyShow()
    {
        DialogOpen = true;
        DisableAllButtons();
        ExistPanel.SetActive(false);
        InAppBuy.SetActive(true);
        RateUs.SetActive(false);
    }
    public void RateUsShow()
    {
        ClickSounds();
        DialogOpen = true;
        DisableAllButtons();
        ExistPanel.SetActive(false);
        InAppBuy.SetActive(false);
        RateUs.SetActive(true);
    }
    public void ExitApplication()
    {
        PlayerPrefs.SetInt("escbtn", 0);
        Application.Quit();
    }

    /// <summary>
    /// Resets escbtn so the next Escape opens a dialog again.
    /// </summary>
    public void HideAllPanel()
    {
        DialogOpen = false;
        PlayerPrefs.SetInt("escbtn", 0);
        EnableAllButons();
        ExistPanel.SetActive(false);
        InAppBuy.SetActive(false);
        RateUs.SetActive(false);
    }
    
    /// <summary>
    /// Each component type is checked separately because a button may carry any mix of them, and
    /// absent ones are skipped.
    /// </summary>
    public void DisableAllButtons()
    {
        ClickSounds();
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (Buttons[i].GetComponent<BoxCollider2D>())
            {
                Buttons[i].GetComponent<BoxCollider2D>().enabled = false;
            }
            if (Buttons[i].GetComponent<ClickedDetactorAds>())
            {
                Buttons[i].GetComponent<ClickedDetactorAds>().enabled = false;
            }
            if (Buttons[i].GetComponent<UnityEngine.UI.Button>())
            {
                Buttons[i].GetComponent<UnityEngine.UI.Button>().enabled = false;
            }
            if (Buttons[i].GetComponent<BoxCollider>())
            {
                Buttons[i].GetComponent<BoxCollider>().enabled = false;
            }
            if (Buttons[i].GetComponent<tk2dButton>())
            {
                Buttons[i].GetComponent<tk2dButton>().enabled = false;
            }
        }
    }
    /// <summary>
    /// Re-enables the same five component types that DisableAllButtons turns off.
    /// </summary>
    public void EnableAllButons()
    {
        ClickSounds();
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (Buttons[i].GetComponent<BoxCollider2D>())
            {
                Buttons[i].GetComponent<BoxCollider2D>().enabled = true;
            }
            if (Buttons[i].GetComponent<ClickedDetactorAds>())
            {
                Buttons[i].GetComponent<ClickedDetactorAds>().enabled = true;
            }
            if (Buttons[i].GetComponent<UnityEngine.UI.Button>())
            {
                Buttons[i].GetComponent<UnityEngine.UI.Button>().enabled = true;
            }
            if (Buttons[i].GetComponent<BoxCollider>())
            {
                Buttons[i].GetComponent<BoxCollider>().enabled = true;
            }
            if (Buttons[i].GetComponent<tk2dButton>())
            {
                Buttons[i].GetComponent<tk2dButton>().enabled = true;
            }
        }
    }


    void PrivacyPolicy()
    {
        ClickSounds();
        Application.OpenURL("https://docs.example/privacy-policy");
    }

    void GoingToStore()
    {
        ClickSounds();
        // Marks rating as done, so Escape shows the exit panel from then on.
        PlayerPrefs.SetInt("RateUs", 1);
        Application.OpenURL(AdsIds.appId);

    }

    void MoreGames()
    {
        ClickSounds();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=MideMex&hl=en");
    }


    void playgame()
    {
        Debug.Log("play game");
        DisableAllButtons();


        // Loads scene index 2 one second later, by method name through Invoke, with menu input
        // already disabled.
        Invoke("loadnextlevel", 1f);
    }


    void loadnextlevel()
    {
        Application.LoadLevel(2);
    }



    public static void apriciationSounds()
    {

        // The int overload of Random.Range excludes its upper bound, so clips named 1 to 32 under
        // Sound/ can be chosen.
        int myRand = Random.Range(1, 33);


        audio1 = Resources.Load("Sound/" + myRand, typeof(AudioClip)) as AudioClip;
        // Needs an object named AppSnd with an AudioSource, and looks it up by name twice on each
        // call.
        GameObject.Find("AppSnd").GetComponent<AudioSource>().clip = audio1;
        GameObject.Find("AppSnd").GetComponent<AudioSource>().Play();
    }

    public static void ClickSounds()
    {
        // Picks one of click_1 to click_9 and plays it through the object named Sndclick.
        int myRand = Random.Range(1, 10);


        audio2 = Resources.Load("Sound/click_" + myRand, typeof(AudioClip)) as AudioClip;
        GameObject.Find("Sndclick").GetComponent<AudioSource>().clip = audio2;
        GameObject.Find("Sndclick").GetComponent<AudioSource>().Play();
    }

}
