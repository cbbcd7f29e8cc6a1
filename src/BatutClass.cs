/*
 * Sets the vertical velocity of a body whose first contact normal points nearly straight down (y
 * below -0.9) so that it rises jumpHeight, then plays this object's sound at the volume from
 * MusicSoundClass.GetSound.
 */
using System;
using UnityEngine;

[Serializable]
public class BatutClass : MonoBehaviour
{
    public float jumpHeight;

    public BatutClass()
    {
        jumpHeight = 1.55f;
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        Collider other = collision.collider;
        if (other)
        {
            if (!(collision.contacts[0].normal.y >= -0.9f))
            {
                Rigidbody r = other.rigidbody;
                // Falls back to the grandparent's rigidbody when the collider has none of its own.
                if (!r && other.transform.parent && other.transform.parent.parent) r = other.transform.parent.parent.rigidbody;
                // v = sqrt(2*g*h); with gravity y of -9.81 and a height of 1.55 this is about 5.5.
                float jumpSpeed = Mathf.Sqrt(2 * -Physics.gravity.y * jumpHeight);
                Vector3 velocity = r.velocity;
                velocity.y = jumpSpeed;
                r.velocity = velocity;
                audio.volume = MusicSoundClass.GetSound();
                audio.Play();
            }
        }
    }

    public virtual void Main()
    {
    }
}
