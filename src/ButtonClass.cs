/*
 * Moves a child transform down while a rigidbody at or above the button stays in its trigger, and
 * back up after release. Each frame it activates activeObject when the child is more than two
 * thirds pressed and deactivates it otherwise. OnTriggerStay sets the press state, Update animates
 * the child and resets _releaseCounter, and LateUpdate switches to release once no press has been
 * seen for several frames.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonClass : MonoBehaviour
{
    public ActiveObjectClass activeObject;

    public bool trigger;

    public bool canPushCat;

    private Vector3 _startPosition;

    private ButtonState state;

    private Transform ch_tr;

    private static float pressSpeed = 0.1f;

    private static float pressDeepth = 0.04f;

    private int _releaseCounter;

    public ButtonClass()
    {
        trigger = true;
        canPushCat = true;
    }

    public virtual void Start()
    {
        foreach (Transform t in transform)
        {
            // Keeps the last child, so Start needs at least one child to exist.
            ch_tr = t;
        }
        _startPosition = ch_tr.position;
    }

    public virtual void Update()
    {
        if (state == ButtonState.press)
        {
            _releaseCounter = 0;
            Vector3 position = ch_tr.position;
            // At 0.1 units per second, a full 0.04 press takes 0.4 s.
            position.y -= Time.deltaTime * pressSpeed;
            ch_tr.position = position;
            if (!(ch_tr.position.y >= _startPosition.y - pressDeepth))
            {
                position = ch_tr.position;
                position.y = _startPosition.y - pressDeepth;
                ch_tr.position = position;
                state = ButtonState.down;
            }
        }
        if (state == ButtonState.release)
        {
            Vector3 position = ch_tr.position;
            position.y += Time.deltaTime * pressSpeed;
            ch_tr.position = position;
            if (!(ch_tr.position.y <= _startPosition.y))
            {
                position = ch_tr.position;
                position.y = _startPosition.y;
                ch_tr.position = position;
                state = ButtonState.up;
            }
        }
        if (!activeObject) return;
        // The threshold is 0.04*2/3, about 0.027 below the start height.
        if (!(ch_tr.position.y <= _startPosition.y - 2 * pressDeepth / 3)) activeObject.Activate();
        else activeObject.Deactivate();
    }

    public virtual void LateUpdate()
    {
        if (!trigger) return;
        if (state != ButtonState.up)
        {
            int previous = _releaseCounter;
            _releaseCounter = checked(previous + 1);
            // previous > 3 means release begins on the fifth LateUpdate in a row without a press
            // resetting the counter; with trigger false the button never releases on its own.
            if (previous > 3) state = ButtonState.release;
        }
    }

    public virtual void OnTriggerStay(Collider other)
    {
        Rigidbody r = other.rigidbody;
        if (!r && other.transform.parent && other.transform.parent.parent) r = other.transform.parent.parent.rigidbody;
        if (!r || !(other.transform.position.y >= transform.position.y)) return;
        CatClass cc = (CatClass)r.gameObject.GetComponent(typeof(CatClass));
        if (cc && !canPushCat) return;
        state = ButtonState.press;
    }

    public virtual void Main()
    {
    }
}
