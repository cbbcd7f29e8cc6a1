/*
 * Keeps one music player alive across scene loads. The first instance registers itself and its
 * AudioSource in static fields, and any later instance destroys its own object. The static play
 * and volume methods swap the clip on that shared source. They do nothing until an instance
 * exists.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicClass : MonoBehaviour
{
	public AudioClip menuClip;

	public AudioClip gameClip;

	public AudioClip completeClip;

	private static AudioSource _audio;

	private static MusicClass _musicClass;

	public virtual void Awake()
	{
		// A second copy, for example from reloading the menu scene, removes itself so only one
		// source plays.
		if (_musicClass)
		{
			print("already exist");
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			_musicClass = this;
			_audio = _musicClass.audio;
			// The starting volume is taken from MusicSoundClass.GetMusic.
			_audio.volume = MusicSoundClass.GetMusic();
			PlayMenuMusic();
			MonoBehaviour.DontDestroyOnLoad(gameObject);
		}
	}

	public static void SetVolume(float value)
	{
		if (!_musicClass)
		{
			return;
		}
		_audio.volume = value;
	}

	public static void PlayMenuMusic()
	{
		if (!_musicClass)
		{
			return;
		}
		_audio.clip = _musicClass.menuClip;
		_audio.loop = true;
		_audio.Play();
	}

	public static void PlayGameMusic()
	{
		if (!_musicClass)
		{
			return;
		}
		_audio.clip = _musicClass.gameClip;
		_audio.loop = true;
		_audio.Play();
	}

	public static void PlayCompleteMusic()
	{
		if (!_musicClass)
		{
			return;
		}
		_audio.clip = _musicClass.completeClip;
		// The completion clip plays once; the menu and game clips loop.
		_audio.loop = false;
		_audio.Play();
	}

	public virtual void Main()
	{
	}
}
