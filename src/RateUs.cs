/*
 * Shows the panel oth on the third Start after launch, then on every second one, until
 * GoingToStore saves the RateUs flag.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {
    public static int counter = 1;
    public GameObject oth;
	// Use this for initialization
	void Start () {
        if(PlayerPrefs.GetInt("RateUs") != 1){
        counter+=1;
        print(counter);
        if (counter % 4 == 0)
        {
            // Resetting to 2 means two more starts reach 4 again: 2, 3, 4.
            counter = 2;
            oth.SetActive(true);
        }
        }

    }
	
    void HideAllPanel()
    {
        oth.SetActive(false);
    }

    void GoingToStore()
    {
        PlayerPrefs.SetInt("RateUs", 1);
        Application.OpenURL(AdsIds.appId);
    }
}
