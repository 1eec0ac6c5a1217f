using UnityEngine;

public class shopingScene : MonoBehaviour {

		public GameObject bg;
		private int trollyItem;
		// Use this for initialization
		void Start () {
				// Integer Random.Range excludes the upper bound, so trollyItem is 1, 2 or 3
				// and trolley child 0 is never switched on.
				trollyItem=Random.Range(1,4);
				
				GameObject.Find("trolly").transform.GetChild(trollyItem).gameObject.SetActive(true);
		}
		
		// Update is called once per frame
		void Update () {
		
		}

		public void gotofowrdard()
		{
				// Resume first, since stopBg leaves the tween on bg paused.
				iTween.Resume(bg);
				iTween.MoveTo(bg,iTween.Hash("x",-41.5f,"time",4f,"Easetype",iTween.EaseType.linear));
		}

		public void gotoBackword()
		{
				iTween.Resume (bg);
				iTween.MoveTo(bg,iTween.Hash("x",3.16f,"time",4f,"Easetype",iTween.EaseType.linear));
		}
		public void stopBg()
		{
				iTween.Pause (bg);
		}
		public void goNext()
		{
				MainMenuButton.ClickSounds ();
				Application.LoadLevel (7);
		}
		public void goToHome(){
				MainMenuButton.ClickSounds ();
				Application.LoadLevel(1);
		}

}
