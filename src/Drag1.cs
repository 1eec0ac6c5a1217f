/*
 * Lets the player drag an object with the mouse and snaps it back on release. A press saves the
 * position in GameManager.Instance.is_old_position, a drag moves the object with the cursor, and a
 * release restores the saved position. Each phase raises its matching event.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{
	public event Action ActionDownEvent;

	public event Action ActionMoveEvent;

	public event Action ActionUpEvent;

	private void OnMouseDown()
	{
		// This stores the gap between the object and the cursor's world point at press time, so
		// dragging keeps the grabbed point under the cursor instead of jumping the object's origin
		// to it.
		this.offset = base.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z));
		Cursor.visible = true;
		if (this.ActionDownEvent != null)
		{
			this.ActionDownEvent();
		}
		GameManager.Instance.is_old_position = base.gameObject.transform.position;
	}

	private void OnMouseDrag()
	{
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);
		// Example: object at (2,0,0) and cursor point at (1,0,0) give an offset of (1,0,0), so a
		// cursor point of (3,0,0) places the object at (4,0,0).
		base.transform.position = Camera.main.ScreenToWorldPoint(position) + this.offset;
		if (this.ActionMoveEvent != null)
		{
			this.ActionMoveEvent();
		}
	}

	private void OnMouseUp()
	{
		Cursor.visible = true;
		if (this.ActionUpEvent != null)
		{
			this.ActionUpEvent();
		}
		base.gameObject.transform.position = GameManager.Instance.is_old_position;
	}

	private Vector3 screenPoint;

	private Vector3 offset;
}
