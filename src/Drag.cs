/*
 * Handles presses on an object with a BoxCollider. A press raises ActionDownEvent and saves the
 * object's position in the shared GameManager.Instance.is_old_position. A release raises
 * ActionUpEvent and moves the object back to that saved position.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
	public event Action ActionDownEvent;

	public event Action ActionMoveEvent;

	public event Action ActionUpEvent;

	private void OnMouseDown()
	{
		this.offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z));
		Cursor.visible = true;
		if (this.ActionDownEvent != null)
		{
			this.ActionDownEvent();
		}
		GameManager.Instance.is_old_position = base.gameObject.transform.position;
	}

	private void OnMouseUp()
	{
		Cursor.visible = true;
		if (this.ActionUpEvent != null)
		{
			this.ActionUpEvent();
		}
		// This reads a single shared slot, so it restores the right spot only if no other press
		// overwrote is_old_position between this object's down and up.
		base.gameObject.transform.position = GameManager.Instance.is_old_position;
	}

	private Vector3 screenPoint;

	private Vector3 offset;

	public Vector3 _pos;

	public Vector3 _scale;

	public float _jumpPw;

	public float duration;

	public int NoOfjump;
}
