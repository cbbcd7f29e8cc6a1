/*
 * Plays the wheel's sound while it spins about z faster than 0.15 rad/s, and pauses and resumes
 * that sound with the time scale. It calls AllLevelsClass.LoseLevel when it hits a cat while
 * falling.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelClass : BaseClass
{
    private LevelLogicClass levelLogic;

    private bool _isMove;

    private bool _isPause;

    public WheelClass()
    {
    }

    public override void Start()
    {
        levelLogic = (LevelLogicClass)UnityEngine.Object.FindObjectOfType(typeof(LevelLogicClass));
    }

    public override void OnCollisionEnter(Collision collision)
    {
        if (!collision.rigidbody) return;
        CatClass cat = (CatClass)collision.gameObject.GetComponent(typeof(CatClass));
        // Loses only if the wheel's own downward speed exceeds 0.5.
        if (cat) if (!(rigidbody.velocity.y >= -0.5f)) AllLevelsClass.LoseLevel();
    }

    public override void LateUpdate()
    {
        // Woken every frame so that the spin reading keeps updating.
        rigidbody.WakeUp();
        if (!(Mathf.Abs(rigidbody.angularVelocity.z) <= 0.15f) && !_isMove)
        {
            _isMove = true;
            audio.volume = MusicSoundClass.GetSound();
            audio.Play();
        }
        if (!(Mathf.Abs(rigidbody.angularVelocity.z) >= 0.15f) && _isMove)
        {
            _isMove = false;
            audio.Stop();
        }
        // A time scale below 0.5 pauses the clip; above 0.5 the clip resumes only if the wheel is
        // still spinning.
        if (_isPause && !(UnityEngine.Time.timeScale <= 0.5f))
        {
            _isPause = false;
            if (_isMove) audio.Play();
        }
        if (!_isPause && !(UnityEngine.Time.timeScale >= 0.5f))
        {
            _isPause = true;
            audio.Pause();
        }
    }

    public override void Main()
    {
    }
}
