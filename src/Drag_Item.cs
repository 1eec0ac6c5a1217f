/*
 * A pointer press on this UI element starts a swipe. While the left button is held, Update
 * measures the swipe from the press point. If it is long enough in the direction chosen by the
 * up/down/left/right flags, a copy of preFabInst is spawned and follows the cursor in world space,
 * and the ScrollRect is disabled. On release, EggsUp_Func checks whether a copy tagged "neclas"
 * lies inside the xG..xL, yG..yL box. If it does, the copy replaces obj's children. Otherwise it
 * falls, spins and is destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Drag_Item : MonoBehaviour, IPointerDownHandler
{
	private void Start()
	{
		this.inst = true;
		this.move = null;
	}

	private void Update()
	{
		if (Input.GetMouseButton(0))
		{
			this.SwipeDedection();
			this.Drags();
		}
		if (Input.GetMouseButtonUp(0))
		{
			// This must run before move is cleared, because it reads move to decide whether to
			// attach or drop the copy.
			this.EggsUp_Func();
			this.srct.enabled = true;
			this.move = null;
			this.objGen = false;
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		this.firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		this.objGen = true;
		this.objDrag = false;
		// Clearing inst allows exactly one spawn during this press; a spawn sets it back to true.
		this.inst = false;
		this.OnDrag(eventData);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		this.srct.enabled = true;
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (this.currentSwip.y < 0f && this.currentSwip.x > -0.5f && this.currentSwip.x < 0.5f)
		{
		}
	}

	public void SwipeDedection()
	{
		if (this.objGen && !this.objDrag)
		{
			this.secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			// The swipe vector is in screen pixels from the press point to the current cursor.
			this.currentSwip = new Vector2(this.secondPressPos.x - this.firstPressPos.x, this.secondPressPos.y - this.firstPressPos.y);
			// Only one direction is tested: the first set flag in the order down, up, left, right.
			if (!this.inst)
			{
				if (this.down)
				{
					// The threshold uses integer division. For example, a 1080-pixel-high screen
					// needs more than 270 pixels of downward travel.
					if (this.currentSwip.y < Screen.height / 4 * -1)
					{
						this.currentSwip.Normalize();
						// After normalizing, |x| < 0.5 on the unit vector keeps the swipe within
						// 30 degrees of straight down.
						if (this.currentSwip.y < 0f && this.currentSwip.x > -0.5f && this.currentSwip.x < 0.5f)
						{
							Debug.Log("down swipe");
							if (!this.inst)
							{
								this.inst = true;
								this.objGen = false;
								// The spawn position is in screen coordinates, but Drags runs next
								// in the same Update and moves the copy under the cursor.
								this.move = UnityEngine.Object.Instantiate<GameObject>(this.preFabInst, Input.mousePosition, Quaternion.identity);
								this.move.transform.localScale = this.scl;
							}
						}
					}
				}
				else if (this.up)
				{
					if (this.currentSwip.y > Screen.height / 4)
					{
						this.currentSwip.Normalize();
						if (this.currentSwip.y > 0f && this.currentSwip.x > -0.5f && this.currentSwip.x < 0.5f)
						{
							Debug.Log("up swipe");
							if (!this.inst)
							{
								this.inst = true;
								this.objGen = false;
								this.move = UnityEngine.Object.Instantiate<GameObject>(this.preFabInst, Input.mousePosition, Quaternion.identity);
								this.move.transform.localScale = this.scl;
							}
						}
					}
				}
				else if (this.left)
				{
					if (this.currentSwip.x < Screen.width / 4 * -1)
					{
						this.currentSwip.Normalize();
						if (this.currentSwip.x < 0f && this.currentSwip.y > -0.5f && this.currentSwip.y < 0.5f)
						{
							Debug.Log("left swipe");
							if (!this.inst)
							{
								this.inst = true;
								this.objGen = false;
								this.objDrag = true;
								this.move = UnityEngine.Object.Instantiate<GameObject>(this.preFabInst, Input.mousePosition, Quaternion.identity);
								this.move.transform.localScale = this.scl;
							}
						}
					}
				}
				else if (this.right)
				{
					Debug.Log("1");
					if (this.currentSwip.x > Screen.width / 4)
					{
						Debug.Log("2");
						this.currentSwip.Normalize();
						if (this.currentSwip.x > 0f && this.currentSwip.y > -0.5f && this.currentSwip.y < 0.5f)
						{
							Debug.Log("right swipe");
							if (!this.inst)
							{
								this.inst = true;
								this.objGen = false;
								this.move = UnityEngine.Object.Instantiate<GameObject>(this.preFabInst, Input.mousePosition, Quaternion.identity);
								this.move.transform.localScale = this.scl;
							}
						}
					}
				}
			}
		}
	}

	private void Drags()
	{
		if (this.move != null)
		{
			Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Z is forced to 0 so the copy stays on the sprite plane.
			this.move.transform.position = new Vector3(vector.x, vector.y, 0f);
			// The scroll view is disabled while a copy is dragged so the gesture doesn't also
			// scroll it. The button-up branch in Update re-enables it.
			this.srct.enabled = false;
		}
	}

	public void EggsUp_Func()
	{
		// Both conditions hold only after a spawn during this press. Start leaves inst true but
		// move null.
		if (this.inst && this.move != null)
		{
			if (this.move.transform.tag == "neclas")
			{
				if (this.move.transform.position.x > this.xG)
				{
					if (this.move.transform.position.x < this.xL)
					{
						if (this.move.transform.position.y > this.yG)
						{
							if (this.move.transform.position.y < this.yL)
							{
								this.inst = false;
								// Destroy is deferred to the end of the frame, so indexing
								// children by i stays valid. The copy is parented afterwards, so
								// it is not among the destroyed children.
								for (int i = 0; i < this.obj.transform.childCount; i++)
								{
									UnityEngine.Object.Destroy(this.obj.transform.GetChild(i).gameObject);
								}
								this.move.transform.SetParent(this.obj.transform);
								if (this.move != null)
								{
									this.particl.Play();
									// The pos value is relative to obj, so each placed copy lands
									// at the same spot on it.
									this.move.transform.localPosition = this.pos;
									this.move.GetComponent<SpriteRenderer>().sortingOrder = this.i_layer;
								}
								this.move = null;
								return;
							}
						}
					}
				}
				this.DropMissedCopy();
			}
			else
			{
				this.DropMissedCopy();
			}
		}
	}

	/// <summary>
	/// The missed copy gets gravity and a push of 10 along this object's back direction. It is
	/// shrunk to 0.3, spins once in 0.5 seconds and is destroyed after 1 second.
	/// </summary>
	private void DropMissedCopy()
	{

		this.move.AddComponent<Rigidbody>();
		this.move.GetComponent<Rigidbody>().AddForce(-base.transform.forward * 10f);
		this.move.GetComponent<Rigidbody>().useGravity = true;
		this.move.transform.localScale = new Vector2(0.3f, 0.3f);
		iTween.RotateBy(this.move, iTween.Hash(new object[]
		{
			"z",
			360,
			"time",
			0.5f,
			"easetype",
			iTween.EaseType.linear
			}));

		UnityEngine.Object.Destroy(this.move, 1f);
	}

	private Vector2 firstPressPos;

	private Vector2 secondPressPos;

	private Vector2 currentSwip;

	public ScrollRect srct;

	public GameObject preFabInst;

	public GameObject move;

	private bool objDrag;

	private bool inst;

	public bool up;

	public bool down;

	public bool left;

	public bool right;

	private bool objGen;

	public Vector3 pos;

	public Vector3 scl;

	public GameObject obj;

	/// <summary>
	/// These are world-space bounds; a drop counts only strictly between xG and xL and strictly
	/// between yG and yL.
	/// </summary>
	public float xG;

	public float xL;

	public float yG;

	public float yL;

	public ParticleSystem particl;

	public int i_layer;
}
