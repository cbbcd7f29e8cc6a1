/*
 * Tracks which collider touches this body on each side (left, right, up or down), classifying
 * contacts by their normals and relative positions. A collider is held on at most one side, since
 * assigning it to a side clears it from the others. On the first contact with ground, the body
 * takes on the velocity of the ground's rigidbody, or stops against static ground. Entering a
 * collision calls the Collide hooks, and leaving one clears every side that held that collider.
 */
using System;
using UnityEngine;

[Serializable]
public class RigidbodyClass : MonoBehaviour
{
	public Collider leftCollider;

	public Collider rightCollider;

	public Collider upCollider;

	public Collider downCollider;

	private bool _getUnderMove;

	private Vector3 _addPosition;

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

	public virtual void OnCollision(Collision collision, bool isStart)
	{
		// MUL is reset to 1 on every collision callback.
		MUL = 1.0f;
		Collider collider = collision.collider;
		Collider groundCollider = null;
		if (collider)
		{
			foreach (ContactPoint contact in collision.contacts)
			{
				Vector3 normal = contact.normal;
				float cos30 = 0.866f;
				// A normal x above 0.866, within about 30° of +x, with this body to the right of
				// the other collider, puts the collider on the left side.
				if (!(normal.x <= cos30) && contact.thisCollider.transform.position.x > contact.otherCollider.transform.position.x)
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
				// This mirrors the left test: a normal x below -0.866 with this body to the left
				// puts the collider on the right side.
				if (!(normal.x >= - cos30) && contact.thisCollider.transform.position.x < contact.otherCollider.transform.position.x)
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
				// A normal y above 0.5, within 60° of up, counts as ground; unlike the side tests,
				// this one does not check position.
				if (!(normal.y <= 0.5f))
				{
					groundCollider = collider;
					if (isStart)
					{
						Rigidbody groundRigidbody = groundCollider.rigidbody;
						// Ground carrying BatutClass returns from the whole method at once, so the
						// remaining contacts and the down-side cleanup are skipped.
						if (groundCollider.GetComponent(typeof(BatutClass)))
						{
							return;
						}
						// If the collider has no rigidbody of its own, the rigidbody of its
						// grandparent is used.
						if (!groundRigidbody && groundCollider.transform.parent && groundCollider.transform.parent.parent)
						{
							groundRigidbody = groundCollider.transform.parent.parent.rigidbody;
						}
						if (groundRigidbody)
						{
							// On first contact the body copies the ground body's velocity. Static
							// ground zeroes it, unless the ground has SwingClass.
							rigidbody.velocity = groundRigidbody.velocity;
						}
						else if (!groundCollider.GetComponent(typeof(SwingClass)))
						{
							rigidbody.velocity = Vector3.zero;
						}
					}
				}
				// A normal y below -0.5 with this body lower than the other collider counts as a
				// ceiling; first contact also stops the body.
				if (!(normal.y >= - 0.5f) && contact.thisCollider.transform.position.y < contact.otherCollider.transform.position.y)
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
						rigidbody.velocity = Vector3.zero;
					}
				}
			}
			// After all contacts are read, the ground becomes the down collider. A left or right
			// collider is dropped if it is the same collider or shares the grandparent rigidbody.
			// If neither has a grandparent rigidbody, both are null and compare equal, so the side
			// is cleared as well.
			if (groundCollider)
			{
				Rigidbody leftRigidbody = null;
				if (leftCollider && leftCollider.transform.parent && leftCollider.transform.parent.parent)
				{
					leftRigidbody = leftCollider.transform.parent.parent.rigidbody;
				}
				Rigidbody rightRigidbody = null;
				if (rightCollider && rightCollider.transform.parent && rightCollider.transform.parent.parent)
				{
					rightRigidbody = rightCollider.transform.parent.parent.rigidbody;
				}
				Rigidbody downRigidbody = null;
				if (groundCollider && groundCollider.transform.parent && groundCollider.transform.parent.parent)
				{
					downRigidbody = groundCollider.transform.parent.parent.rigidbody;
				}
				downCollider = groundCollider;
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

	/// <summary>
	/// Counts the sides that currently hold a collider, from 0 to 4.
	/// </summary>
	private int GetColliderCount()
	{
		int count = 0;
		if (downCollider)
		{
			count++;
		}
		if (rightCollider)
		{
			count++;
		}
		if (upCollider)
		{
			count++;
		}
		if (leftCollider)
		{
			count++;
		}
		return count;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// The old values are saved so the hooks fire only when a side goes from empty to filled.
		Collider oldUpCollider = upCollider;
		Collider oldDownCollider = downCollider;
		OnCollision(collision, true);
		Collide();
		if (!oldUpCollider && upCollider)
		{
			CollideUp();
		}
		if (!oldDownCollider && downCollider)
		{
			// The velocity here is read after OnCollision may have changed it. CollideDown fires
			// when the down collider's rigidbody rises more than 0.1 faster than this body, or
			// when that collider has no rigidbody and this body is still falling faster than 0.1.
			// For example, a body landing at a vertical speed of -3 on a collider without a
			// rigidbody qualifies.
			if (!(downCollider.rigidbody && downCollider.rigidbody.velocity.y - rigidbody.velocity.y > 0.1f))
			{
				if (downCollider.rigidbody)
				{
					return;
				}
				if (rigidbody.velocity.y >= - 0.1f)
				{
					return;
				}
			}
			CollideDown();
		}
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		// A staying contact refreshes the sides, but with isStart false it never changes velocity.
		OnCollision(collision, false);
	}

	public virtual void OnCollisionExit(Collision collision)
	{
		Collider collider = collision.collider;
		if (collider)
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

	/// <summary>
	/// Clears all four sides.
	/// </summary>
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
