/*
 * A pick-one-of-two pumpkin game. Choosing either pumpkin disables both buttons and enables nxt.
 * With win drawn as 1 or 2 (even odds), the chosen pumpkin either opens to show a random kid
 * sprite with win sounds and particles, or turns to the empty sprite and shows the lose panel.
 * nextfun then swaps this object for _nextTrick.
 */
using UnityEngine;

public class trikScene : MonoBehaviour {
		
		public GameObject _btn1,_btn2;
		public Sprite _Open,emptysprite;
		public Sprite[] _KidSprite;
		public GameObject _nextTrick,nxt;
		public AudioSource _win1,_win2,_lose;
		public GameObject _loseP,_winP;
		
		// Use this for initialization
		void Start () {
				// Next stays unusable until a pumpkin has been picked.
				nxt.GetComponent<tk2dButton>().enabled=false;
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		private void clickToCheckPupmkin(int btn)
		{ 
				nxt.SetActive(true);
				nxt.GetComponent<tk2dButton>().enabled=true;
				// Integer Random.Range excludes the upper bound, so win is 1 or 2.
				int win =Random.Range(1,3);
				// ChrcNo ranges from 0 to 12, so _KidSprite needs at least 13 entries.
				int ChrcNo=Random.Range(0,13);
				// Both buttons are disabled so only one pick counts per showing.
				_btn1.GetComponent<tk2dButton>().enabled=false;
				_btn2.GetComponent<tk2dButton>().enabled=false;
				if(btn==1)
				{
						if(win==1)
						{
								_win1.Play();
								_btn1.GetComponent<SpriteRenderer>().sprite=_Open;
								_win2.Play ();
								_winP.SetActive(true);
								// The button's first child holds the revealed kid sprite.
								_btn1.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
								GameObject.Find("myPart").GetComponent<ParticleSystem>().Play();
								_btn1.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = _KidSprite[ChrcNo];
						}
						else
						{
						
								_lose.Play();
								Debug.Log("empty");
								_btn1.GetComponent<SpriteRenderer>().sprite=emptysprite;
								_loseP.SetActive(true);
						}
				}
				else
				{
						if(win==1)
						{
								_btn2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
								_btn2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = _KidSprite[ChrcNo];
								_win1.Play();
								GameObject.Find("myPart").GetComponent<ParticleSystem>().Play();
								_btn2.GetComponent<SpriteRenderer>().sprite=_Open;
								_win2.Play ();
								_winP.SetActive(true);
						}
						else
						{
								_lose.Play();
								Debug.Log("empty");
								_btn2.GetComponent<SpriteRenderer>().sprite=emptysprite;
								_loseP.SetActive(true);
						}
				}
		}
		
		private void nextfun()
		{
				_nextTrick.SetActive(true);
				// The next trick is activated before this object deactivates itself.
				gameObject.SetActive(false);
				MainMenuButton.ClickSounds ();
		}

		private void gotohome()
		{
				MainMenuButton.ClickSounds ();
				Application.LoadLevel(1);
		}
}
