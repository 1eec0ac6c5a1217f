using UnityEngine;

public class SceneSwitch : MonoBehaviour {

    public int time;
    public int scene;

    // Use this for initialization
    void Start () {
        // Sounds are switched on at every start. Scene 1 loads after time seconds.
        PlayerPrefs.SetInt("sounds", 1);
        Invoke("Switch", time);
    }

    void Switch()
    {
        Application.LoadLevel(1);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
