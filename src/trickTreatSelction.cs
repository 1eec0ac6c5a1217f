using UnityEngine;

public class trickTreatSelction : MonoBehaviour {

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		/// <summary>
		/// sel is the build index of the scene to load.
		/// </summary>
		private void _selectTrikTr8(int sel)
		{
				MainMenuButton.ClickSounds ();
				Debug.Log(sel);
				Application.LoadLevel(sel);
		}
		
		private void playgame()
		{
				Application.LoadLevel(2);
		}
		
		private void gotohome(int lvl)
		{
				MainMenuButton.ClickSounds ();
				Application.LoadLevel(lvl);
		}
}
