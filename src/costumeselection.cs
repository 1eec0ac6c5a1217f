/*
 * Records the chosen costume in a static field, jumps _next into place on the first pick only, and
 * gotonext loads scene index 4.
 */
using UnityEngine;
using DG.Tweening;

public class costumeselection : MonoBehaviour {

 public static   int _costume;
	public GameObject _next;
	bool _nextShown=false;
	public void selectCostume(int myCos)
	{
		MainMenuButton.ClickSounds();
		_costume=myCos;
		if(!_nextShown)
		{
			_next.transform.DOJump(new Vector3(2.51f,3.06f,0),3,1,1,false);
			_nextShown=true;
		}
	}

	public void gotonext()
	{
		Application.LoadLevel(4);
	}
}
