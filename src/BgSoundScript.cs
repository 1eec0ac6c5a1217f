using UnityEngine;

public class BgSoundScript : MonoBehaviour {
		
		void Start()
		{
				// Keeps this object alive across Application.LoadLevel calls.
				DontDestroyOnLoad(gameObject);
		
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
	
}
