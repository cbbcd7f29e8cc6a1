/*
 * Launches a little cat that leaves the swing while a cat of another type is touching it, provided
 * the little cat is not under control. _canAddForce collects contacts from OnCollisionStay, and
 * LateUpdate clears it every frame, so it reflects only contacts since the last LateUpdate.
 */
using System;
using UnityEngine;

[Serializable]
public class SwingClass : MonoBehaviour
{
    private bool _canAddForce;

    public SwingClass()
    {
    }

    public virtual void OnCollisionStay(Collision collision)
    {
        if (collision.collider.transform.parent && collision.collider.transform.parent.parent)
        {
            CatClass myCat = (CatClass)collision.collider.transform.parent.parent.GetComponent(typeof(CatClass));
            _canAddForce |= myCat != null && myCat.type != CAT_TYPE.LITTLE;
        }
    }

    public virtual void OnCollisionExit(Collision collision)
    {
        print(_canAddForce);
        if (!_canAddForce) return;
        CatClass myCat = null;
        if (collision.collider.transform.parent && collision.collider.transform.parent.parent) myCat = (CatClass)collision.collider.transform.parent.parent.GetComponent(typeof(CatClass));
        if (myCat && myCat.type == CAT_TYPE.LITTLE && !myCat.isUnderControl)
        {
            print("go!");
            myCat.rigidbody.AddForce(new Vector3(20, 0, 0));
            // Pushes the cat +x by 20 and quadruples its velocity.
            myCat.rigidbody.velocity = myCat.rigidbody.velocity * 4;
        }
    }

    public virtual void LateUpdate()
    {
        _canAddForce = false;
    }

    public virtual void Main()
    {
    }
}
