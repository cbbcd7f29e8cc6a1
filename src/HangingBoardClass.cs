/*
 * Drives a heavy board back and forth along x or y on a sine path around its start position. Each
 * physics step it sets the board's velocity from its distance to the moving target, while the
 * joint frees only that axis.
 */
using System;
using UnityEngine;

[Serializable]
public class HangingBoardClass : MonoBehaviour
{
    public float k;

    public float r;

    public float amplitude;

    public float speed;

    public HANGING_BOARD_TYPE type;

    private Vector3 _startPosition;

    private float _time;

    public HangingBoardClass()
    {
        k = 20;
        r = 0.25f;
        amplitude = 0.5f;
        speed = 1f;
        type = HANGING_BOARD_TYPE.HORISONTAL;
    }

    public virtual void Start()
    {
        // Set in Start, overriding the rigidbody's own mass.
        rigidbody.mass = 500;
        _startPosition = transform.position;
    }

    public virtual void FixedUpdate()
    {
        // _time wraps into 0..1, so one period lasts 10/speed seconds, which is 10 s by default.
        _time += Time.deltaTime * speed / 10;
        if (!(_time <= 1f)) _time--;
        ConfigurableJoint joint = (ConfigurableJoint)GetComponent(typeof(ConfigurableJoint));
        float diff;
        float velocity;
        if (type == HANGING_BOARD_TYPE.HORISONTAL)
        {
            diff = transform.position.x - (_startPosition.x + Mathf.Sin(2 * Mathf.PI * _time) * amplitude);
            // Proportional drive: being 0.1 off target gives a speed of 5 back toward it.
            velocity = -diff * 50;
            Vector3 vec = rigidbody.velocity;
            vec.x = velocity;
            rigidbody.velocity = vec;
            joint.xMotion = ConfigurableJointMotion.Free;
            joint.yMotion = ConfigurableJointMotion.Locked;
        }
        else
        {
            diff = transform.position.y - (_startPosition.y + Mathf.Sin(2 * Mathf.PI * _time) * amplitude);
            velocity = -diff * 50;
            Vector3 vec = rigidbody.velocity;
            vec.y = velocity;
            rigidbody.velocity = vec;
            joint.yMotion = ConfigurableJointMotion.Free;
            joint.xMotion = ConfigurableJointMotion.Locked;
        }
    }

    public virtual void Main()
    {
    }
}
