/*
 * Plays a box's sound on impacts and on sudden spin changes against anything without a CatClass
 * component. It also pins the body to the z=0 plane, so it moves only in x and y and turns only
 * about z. Both collision handlers run the base RigidbodyClass handler first.
 */
using System;
using UnityEngine;

[Serializable]
public class BoxSound : RigidbodyClass
{
    private float _oldAngVel;

    public BoxSound()
    {
    }

    public override void OnCollisionEnter(Collision collision)
    {
        base.OnCollisionEnter(collision);
        foreach (ContactPoint cp in collision.contacts)
        {
            Vector3 p = cp.point;
            // Uses the point velocity relative to the other body when it has one, otherwise this
            // body's own.
            Vector3 v = rigidbody.GetPointVelocity(p);
            if (collision.rigidbody) v = rigidbody.GetPointVelocity(p) - collision.rigidbody.GetPointVelocity(p);
            CatClass cat = (CatClass)collision.gameObject.GetComponent(typeof(CatClass));
            // Plays once for each contact faster than 0.2, so a hit with several contacts restarts
            // the clip for each of them.
            if (!cat && !(v.magnitude <= 0.2f))
            {
                audio.volume = MusicSoundClass.GetSound();
                audio.Play();
            }
        }
    }

    public override void OnCollisionStay(Collision collision)
    {
        base.OnCollisionStay(collision);
        float aVel = rigidbody.angularVelocity.z;
        foreach (ContactPoint cp in collision.contacts)
        {
            Vector3 p = cp.point;
            Vector3 v = rigidbody.GetPointVelocity(p);
            if (collision.rigidbody) v = rigidbody.GetPointVelocity(p) - collision.rigidbody.GetPointVelocity(p);
            CatClass cat = (CatClass)collision.gameObject.GetComponent(typeof(CatClass));
            // Triggers when the z angular velocity has changed by more than 0.7 since the previous
            // stay call, for example from 0.2 to 1.0, and only for boxes whose x scale is above
            // 0.5.
            if (!cat && !(Mathf.Abs(aVel - _oldAngVel) <= 0.7f))
                if (!(transform.localScale.x <= 0.5f))
                {
                    audio.volume = MusicSoundClass.GetSound();
                    audio.Play();
                }
        }
        // Updated once per call, after all contacts have been checked.
        _oldAngVel = aVel;
    }

    public override void FixedUpdate()
    {
        Vector3 position = transform.position;
        position.z = 0;
        transform.position = position;
        Vector3 velocity = rigidbody.velocity;
        velocity.z = 0;
        rigidbody.velocity = velocity;
        Vector3 angularVelocity = rigidbody.angularVelocity;
        angularVelocity.y = 0;
        rigidbody.angularVelocity = angularVelocity;
        angularVelocity = rigidbody.angularVelocity;
        angularVelocity.x = 0;
        rigidbody.angularVelocity = angularVelocity;
        Quaternion q = rigidbody.rotation;
        Vector3 angles = q.eulerAngles;
        angles.y = 0;
        q.eulerAngles = angles;
        rigidbody.rotation = q;
        q = rigidbody.rotation;
        angles = q.eulerAngles;
        angles.x = 0;
        q.eulerAngles = angles;
        rigidbody.rotation = q;
    }

    public override void Main()
    {
    }
}
