/*
 * Runs up to four rounds in which the player dresses the slot at index myKid with a chosen
 * character sprite and candy sprite. Next becomes usable once both are chosen in the round.
 * NextFun slides the panels out, advances myKid, pans bg to _X[myKid] and shows characters again
 * after a second. From the last slot it loads scene 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class treatScene : MonoBehaviour {

		private int myKid,myCand;
		
		public GameObject[] _myChar;
		public GameObject[] _myCan;
		public GameObject next,bg;
		public Sprite[] _myCharSprite;
		public Sprite[] _myCandprite;
		
		private bool _char,_can;
		public float[] _X;
		public GameObject _kidPanel,_canPanel,_a,_b,characters,_panel2;


		// Use this for initialization
		void Start () {
				_char=_can=false;
				 // Slots start at index 1 and go up to 4, so _myChar, _myCan and _X need at least
				 // five entries.
				 myKid=1;
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		 public void selectChar_Cand(int panel)
		{
				MainMenuButton.ClickSounds ();
				if(panel==1)
				{
						_kidPanel.SetActive(true);
						_canPanel.SetActive(false);
				}
				else
				{
						_kidPanel.SetActive(false);
						_canPanel.SetActive(true);
				}
				
		}
		 public void _ChangeChar(int kid)
		{
				iTween.MoveTo(_b,iTween.Hash("x",-2.36f,"time",1f,"Easetype",iTween.EaseType.easeInOutBack));
				MainMenuButton.ClickSounds ();
				GameObject.Find("myPart").GetComponent<ParticleSystem>().Play();
				_myChar[myKid].GetComponent<SpriteRenderer>().sprite=_myCharSprite[kid];
				_char=true;
				_myChar[myKid].GetComponent<SpriteRenderer>().enabled=true;
				_panel2.SetActive(true);
		}
		

		
		public void _ChangeCand(int Cand)
		{
				_can=true;
				GameObject.Find("myPart").GetComponent<ParticleSystem>().Play();
				MainMenuButton.ClickSounds ();
				_myCan[myKid].GetComponent<SpriteRenderer>().sprite=_myCandprite[Cand];
				_myCan[myKid].GetComponent<SpriteRenderer>().enabled=true;
				// The _can flag was just set, so the Next button actually waits only on _char.
				if(_can && _char)
				{
						next.GetComponent<Button>().enabled=true;
				}
		}
		
		public void NextFun()
		{
				iTween.MoveTo(_a,iTween.Hash("x",-6f,"time",0.4f,"Easetype",iTween.EaseType.easeInOutBack));
				iTween.MoveTo(_b,iTween.Hash("x",-6f,"time",0.4f,"Easetype",iTween.EaseType.easeInOutBack));
				MainMenuButton.ClickSounds ();
				characters.SetActive(false);
				next.GetComponent<Button>().enabled=false;
				// The flags are cleared so the next round again needs both choices before Next is
				// enabled.
				_char=_can=false;
				_kidPanel.SetActive(false);
				_canPanel.SetActive(false);
				// myKid steps 1→2→3→4; pressing Next while at 4 leaves the scene.
				if(myKid<4)
				{
						myKid++;
						iTween.MoveTo(_a,iTween.Hash("x",-2.36f,"time",1f,"delay",0.4f,"Easetype",iTween.EaseType.easeInOutBack));
						iTween.MoveTo(bg,iTween.Hash("x",_X[myKid],"time",1f,"easetype",iTween.EaseType.linear));
						// The one-second delay matches the bg pan time, so the characters reappear
						// once the pan ends.
						Invoke("activeChar",1f);
				}
				else
				{
						Debug.Log("go to home");
						Application.LoadLevel(4);
				}
		}

		private void activeChar()
		{
				characters.SetActive(true);
		}

		public void gotoHome()
		{
				MainMenuButton.ClickSounds ();
				Application.LoadLevel (1);
		}
}
