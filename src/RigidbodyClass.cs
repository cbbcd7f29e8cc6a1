using System;
using UnityEngine;

/// <summary>
/// Tracks, per side, the collider this body last touched there; subclasses override CollideUp,
/// CollideDown and Collide to react to new contacts.
/// </summary>
[Serializable]
public class RigidbodyClass : MonoBehaviour
{
	public Collider leftCollider;

	public Collider rightCollider;

	public Collider upCollider;

	public Collider downCollider;

	private bool _getUnderMove;

	private Vector3 _addPosition;

	/// <summary>
	/// Reset to 1 at the start of every collision pass.
	/// </summary>
	public static float MUL = 1f;

	public virtual void CollideUp()
	{
	}

	public virtual void CollideDown()
	{
	}

	public virtual void Collide()
	{
	}

	/// <summary>
	/// Classifies each contact by its normal and assigns the other collider to one side, clearing
	/// it from the others so one collider holds at most one side slot.
	/// </summary>
	public virtual void OnCollision(Collision collision, bool isStart)
	{
		MUL = 1.0f;
		Collider collider = collision.collider;
		Collider collider2 = null;
		if (collider)
		{
			ContactPoint[] contacts = collision.contacts;
			int num = 0;
			int length = contacts.Length;
			while (num < length)
			{
				Vector3 normal = contacts[num].normal;
				// 0.866 is cos 30 degrees, so a contact counts as left or right only when its
				// normal is within 30 degrees of horizontal.
				float num2 = 0.866f;
				// The position check keeps a wall on the left only when this collider's centre
				// lies to the right of the other one.
				if (!(normal.x <= num2) && contacts[num].thisCollider.transform.position.x > contacts[num].otherCollider.transform.position.x)
				{
					leftCollider = collider;
					if (rightCollider == collider)
					{
						rightCollider = null;
					}
					if (downCollider == collider)
					{
						downCollider = null;
					}
					if (upCollider == collider)
					{
						upCollider = null;
					}
				}
				if (!(normal.x >= - num2) && contacts[num].thisCollider.transform.position.x < contacts[num].otherCollider.transform.position.x)
				{
					rightCollider = collider;
					if (leftCollider == collider)
					{
						leftCollider = null;
					}
					if (downCollider == collider)
					{
						downCollider = null;
					}
					if (upCollider == collider)
					{
						upCollider = null;
					}
				}
				// A normal with y above 0.5 (within 60 degrees of straight up) marks ground; it is
				// only remembered here and assigned after the loop.
				if (!(normal.y <= 0.5f))
				{
					collider2 = collider;
					// On first touch the body takes the ground's velocity, so it rides moving
					// platforms instead of sliding off.
					if (isStart)
					{
						Rigidbody rigidbody = ((Component)collider2).rigidbody;
						if (((Component)collider2).GetComponent(typeof(BatutClass)))
						{
							// Landing on a BatutClass object leaves velocity untouched and skips
							// the rest of the pass, so downCollider is not updated.
							return;
						}
						// Moving platforms may keep their rigidbody on the grandparent of the
						// collider, so that is used when the collider has none.
						if (!rigidbody && (bool)((Component)collider2).transform.parent && (bool)((Component)collider2).transform.parent.parent)
						{
							rigidbody = ((Component)((Component)collider2).transform.parent.parent).rigidbody;
						}
						if ((bool)rigidbody)
						{
							((Component)this).rigidbody.velocity = rigidbody.velocity;
						}
						else if (!((Component)collider2).GetComponent(typeof(SwingClass)))
						{
							((Component)this).rigidbody.velocity = Vector3.zero;
						}
					}
				}
				// A ceiling needs a downward normal and the other collider's centre above this
				// one; on first touch this stops the body.
				if (!(normal.y >= - 0.5f) && contacts[num].thisCollider.transform.position.y < contacts[num].otherCollider.transform.position.y)
				{
					upCollider = collider;
					if (leftCollider == collider)
					{
						leftCollider = null;
					}
					if (rightCollider == collider)
					{
						rightCollider = null;
					}
					if (downCollider == collider)
					{
						downCollider = null;
					}
					if (isStart)
					{
						((Component)this).rigidbody.velocity = Vector3.zero;
					}
				}
				num++;
			}
			// Ground is applied last so side slots belonging to the same collider or the same
			// grandparent rigidbody are cleared in favour of down.
			if ((bool)collider2)
			{
				Rigidbody leftRigidbody = null;
				if ((bool)leftCollider && (bool)((Component)leftCollider).transform.parent && (bool)((Component)leftCollider).transform.parent.parent)
				{
					leftRigidbody = ((Component)((Component)leftCollider).transform.parent.parent).rigidbody;
				}
				Rigidbody rightRigidbody = null;
				if ((bool)rightCollider && (bool)((Component)rightCollider).transform.parent && (bool)((Component)rightCollider).transform.parent.parent)
				{
					rightRigidbody = ((Component)((Component)rightCollider).transform.parent.parent).rigidbody;
				}
				Rigidbody downRigidbody = null;
				if ((bool)collider2 && (bool)((Component)collider2).transform.parent && (bool)((Component)collider2).transform.parent.parent)
				{
					downRigidbody = ((Component)((Component)collider2).transform.parent.parent).rigidbody;
				}
				downCollider = collider2;
				// Both rigidbodies null also compare equal, so with no grandparent rigidbodies on
				// either side the side slot is dropped whenever ground exists.
				if (leftCollider == downCollider || leftRigidbody == downRigidbody)
				{
					leftCollider = null;
				}
				if (rightCollider == downCollider || rightRigidbody == downRigidbody)
				{
					rightCollider = null;
				}
				if (upCollider == downCollider)
				{
					upCollider = null;
				}
			}
		}
	}

	private int GetColliderCount()
	{
		int num = 0;
		if ((bool)downCollider)
		{
			num++;
		}
		if ((bool)rightCollider)
		{
			num++;
		}
		if ((bool)upCollider)
		{
			num++;
		}
		if ((bool)leftCollider)
		{
			num++;
		}
		return num;
	}

	/// <summary>
	/// Slots are saved before classification so CollideUp and CollideDown fire only when that side
	/// goes from empty to filled.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		Collider collider = upCollider;
		Collider collider2 = downCollider;
		OnCollision(collision, true);
		Collide();
		if (!collider && (bool)upCollider)
		{
			CollideUp();
		}
		if (!collider2 && (bool)downCollider)
		{
			// CollideDown fires when the ground rises faster than this body by over 0.1, or when
			// static ground is hit while falling faster than 0.1.
			if (!((bool)((Component)downCollider).rigidbody && ((Component)downCollider).rigidbody.velocity.y - ((Component)this).rigidbody.velocity.y > 0.1f))
			{
				if ((bool)((Component)downCollider).rigidbody)
				{
					return;
				}
				if (((Component)this).rigidbody.velocity.y >= - 0.1f)
				{
					return;
				}
			}
			CollideDown();
		}
	}

	/// <summary>
	/// Stay passes do not copy velocity; they only keep the side slots current.
	/// </summary>
	public virtual void OnCollisionStay(Collision collision)
	{
		OnCollision(collision, false);
	}

	/// <summary>
	/// Clears every slot that holds the leaving collider.
	/// </summary>
	public virtual void OnCollisionExit(Collision collision)
	{
		Collider collider = collision.collider;
		if ((bool)collider)
		{
			if (collider == leftCollider)
			{
				leftCollider = null;
			}
			if (collider == rightCollider)
			{
				rightCollider = null;
			}
			if (collider == downCollider)
			{
				downCollider = null;
			}
			if (collider == upCollider)
			{
				upCollider = null;
			}
		}
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Reset()
	{
		leftCollider = null;
		rightCollider = null;
		upCollider = null;
		downCollider = null;
	}

	public virtual void Main()
	{
	}
}
