/*
 * Swings a door about y between 0 and ±90 degrees at 100 degrees per second, shifting its position
 * from the one saved in Awake as the angle changes. Activate and Deactivate only set a direction
 * and play the sound when the state actually changes. Update does the turning and stops at the end
 * angle.
 */
using System;
using UnityEngine;

[Serializable]
public class DoorClass : ActiveObjectClass
{
    public DOOR_SIDE side;

    private Vector3 _startPosition;

    private bool _mustRotate;

    private bool _isOpening;

    private float _rotation;

    private static float _openSpeed = 100;

    public DoorClass()
    {
        side = DOOR_SIDE.right;
        _isOpening = true;
    }

    public override void Awake()
    {
        _startPosition = transform.position;
    }

    public override void Activate()
    {
        if (_isOpening) return;
        _mustRotate = true;
        _isOpening = true;
        audio.volume = MusicSoundClass.GetSound();
        audio.Play();
    }

    public override void Deactivate()
    {
        if (!_isOpening) return;
        _mustRotate = true;
        _isOpening = false;
        audio.volume = MusicSoundClass.GetSound();
        audio.Play();
    }

    public override void Update()
    {
        if (!_mustRotate) return;
        // Activate brings _rotation back to 0; Deactivate turns it to -90 for right and to +90 for
        // left.
        if (!_isOpening && side == DOOR_SIDE.left || _isOpening && side == DOOR_SIDE.right) _rotation += _openSpeed * Time.deltaTime;
        else _rotation -= _openSpeed * Time.deltaTime;
        if (!(_rotation <= 90))
        {
            _rotation = 90;
            _mustRotate = false;
        }
        if (!(_rotation >= -90))
        {
            _rotation = -90;
            _mustRotate = false;
        }
        if (_isOpening) if (side == DOOR_SIDE.left && _rotation < 0 || side == DOOR_SIDE.right && !(_rotation <= 0))
        {
            _rotation = 0;
            _mustRotate = false;
        }
        Quaternion r = transform.rotation;
        Vector3 eulerAngles = r.eulerAngles;
        eulerAngles.y = _rotation;
        r.eulerAngles = eulerAngles;
        transform.rotation = r;
        // The offset is 0.2*(-sin, 0, 1-cos): at -90 degrees it is (0.2, 0, 0.2), and at 0 there
        // is none.
        transform.position = _startPosition + 0.2f * new Vector3(-Mathf.Sin(_rotation * Mathf.Deg2Rad), 0, 1 - Mathf.Cos(_rotation * Mathf.Deg2Rad));
    }

    public override void Reset()
    {
        // Clears state only; the transform keeps its pose until Update next turns the door.
        _rotation = 0;
        _mustRotate = false;
        _isOpening = true;
    }

    public override void Main()
    {
    }
}
