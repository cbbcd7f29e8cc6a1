/*
 * Slides a bridge body along x or y by maxSlideDistance from where it sat at Start, in the
 * direction of side, and back again. Deactivate sends it out to startPosition +
 * maxSlideDistance*side, and Activate sends it back to startPosition. Both make the body
 * non-kinematic, so Update, which does nothing while the body is kinematic, drives its velocity at
 * slideSpeed until the end point. There Update snaps the body into place and makes it kinematic
 * again. For the vertical type, downward motion waits while the collision handlers report
 * something resting on top.
 */
using System;
using UnityEngine;

[Serializable]
public class BridgeClass : ActiveObjectClass
{
    private Vector3 startPosition;

    private bool activation;

    public float maxSlideDistance;

    public float slideSpeed;

    public int side;

    public BRIDGE_TYPE type;

    private bool _canMoveDown;

    private Collider _otherCollider;

    public BridgeClass()
    {
        startPosition = Vector3.zero;
        // The bridge starts active, so the first Deactivate is what first moves it out.
        activation = true;
        maxSlideDistance = 2;
        slideSpeed = 1;
        side = 1;
        type = BRIDGE_TYPE.HORISONTAL;
        _canMoveDown = true;
    }

    public override void Start()
    {
        startPosition = transform.position;
    }

    public override void Activate()
    {
        // A repeated call with no change of state does nothing, so a caller that invokes this
        // every frame does not keep re-enabling the body.
        if (activation) return;
        activation = true;
        rigidbody.isKinematic = false;
    }

    public override void Deactivate()
    {
        if (!activation) return;
        activation = false;
        rigidbody.isKinematic = false;
    }

    public override void OnCollisionStay(Collision collision)
    {
        // Records the touching collider and whether anything rests on top: a contact normal with y
        // above 0.5 blocks downward sliding. Another collider's contact leaves a block as it is.
        if (!_canMoveDown && _otherCollider != collision.collider) return;
        _otherCollider = collision.collider;
        _canMoveDown = true;
        foreach (ContactPoint cp in collision.contacts)
        {
            Vector3 normal = cp.normal;
            if (!(normal.y <= 0.5f))
            {
                _canMoveDown = false;
                break;
            }
        }
    }

    public override void OnCollisionExit(Collision collision)
    {
        // Only the collider last recorded in OnCollisionStay, the one that blocks if any, clears
        // the block.
        if (_otherCollider == collision.collider)
        {
            _otherCollider = null;
            _canMoveDown = true;
        }
    }

    public override void Update()
    {
        if (rigidbody.isKinematic) return;
        // Needs a ConfigurableJoint on this object; the joint's free axis is reset every frame to
        // match type.
        ConfigurableJoint joint = (ConfigurableJoint)GetComponent(typeof(ConfigurableJoint));
        if (type == BRIDGE_TYPE.HORISONTAL)
        {
            joint.xMotion = ConfigurableJointMotion.Free;
            joint.yMotion = ConfigurableJointMotion.Locked;
            if (!activation)
            {
                // Multiplying by side lets one test cover both directions: with start x 0,
                // distance 2 and side -1 the target is -2, and x*-1 >= 2 holds once x <= -2.
                if (!(transform.position.x * side >= (startPosition.x + maxSlideDistance * side) * side))
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.x = slideSpeed * side;
                    rigidbody.velocity = velocity;
                }
                else if (!rigidbody.isKinematic)
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.x = 0;
                    rigidbody.velocity = velocity;
                    Vector3 position = transform.position;
                    // Snaps to the exact end point, since one frame's step can overshoot it.
                    position.x = startPosition.x + maxSlideDistance * side;
                    transform.position = position;
                    rigidbody.isKinematic = true;
                }
            }
            else if (!(transform.position.x * side <= startPosition.x * side))
            {
                Vector3 velocity = rigidbody.velocity;
                velocity.x = -slideSpeed * side;
                rigidbody.velocity = velocity;
            }
            else if (!rigidbody.isKinematic)
            {
                Vector3 velocity = rigidbody.velocity;
                velocity.x = 0;
                rigidbody.velocity = velocity;
                Vector3 position = transform.position;
                position.x = startPosition.x;
                transform.position = position;
                rigidbody.isKinematic = true;
            }
        }
        else
        {
            joint.yMotion = ConfigurableJointMotion.Free;
            joint.xMotion = ConfigurableJointMotion.Locked;
            rigidbody.useGravity = true;
            if (!activation)
            {
                if (!(transform.position.y * side >= (startPosition.y + maxSlideDistance * side) * side))
                {
                    // Moving out with side -1 goes downward, so it needs _canMoveDown; moving out
                    // with side 1 goes up and always proceeds.
                    if (_canMoveDown && side < 0 || side > 0)
                    {
                        Vector3 velocity = rigidbody.velocity;
                        velocity.y = slideSpeed * side;
                        rigidbody.velocity = velocity;
                    }
                }
                else if (!rigidbody.isKinematic)
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.y = 0;
                    rigidbody.velocity = velocity;
                    Vector3 position = transform.position;
                    position.y = startPosition.y + maxSlideDistance * side;
                    transform.position = position;
                    rigidbody.isKinematic = true;
                }
            }
            else if (!(transform.position.y * side <= startPosition.y * side))
            {
                // Returning with side 1 moves down and so waits for _canMoveDown; with side -1 the
                // return is upward and always proceeds.
                if (_canMoveDown && side > 0 || side < 0)
                {
                    Vector3 velocity = rigidbody.velocity;
                    velocity.y = -slideSpeed * side;
                    rigidbody.velocity = velocity;
                }
            }
            else if (!rigidbody.isKinematic)
            {
                Vector3 velocity = rigidbody.velocity;
                velocity.y = 0;
                rigidbody.velocity = velocity;
                Vector3 position = transform.position;
                // Snaps back to the starting height and stops being driven until the next Activate
                // or Deactivate.
                position.y = startPosition.y;
                transform.position = position;
                rigidbody.isKinematic = true;
            }
        }
    }

    public override void Main()
    {
    }
}
