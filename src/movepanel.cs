/*
 * Jumps the object once, height 5, to local (-20, 0, 1) in one second.
 */
using UnityEngine;
using DG.Tweening;
public class movepanel : MonoBehaviour {

    public void _move()
    {
        this.gameObject.transform.DOLocalJump(new Vector3(-20, 0, 1), 5,1,1);
    }
}
