using System;
using UnityEngine;

/// <summary>
/// Music and sound volumes from 0 to 1, kept in PlayerPrefs; both are 1 until set.
/// </summary>
[Serializable]
public class MusicSoundClass
{
	private static string MUSIC_KEY = "music_volume";

	private static string SOUND_KEY = "sound_volume";

	public static float GetMusic()
	{
		return PlayerPrefs.GetFloat(MUSIC_KEY, 1);
	}

	/// <summary>
	/// Applies to the playing music at once.
	/// </summary>
	public static void SetMusic(float value)
	{
		PlayerPrefs.SetFloat(MUSIC_KEY, value);
		MusicClass.SetVolume(value);
	}

	public static float GetSound()
	{
		return PlayerPrefs.GetFloat(SOUND_KEY, 1);
	}

	public static void SetSound(float value)
	{
		PlayerPrefs.SetFloat(SOUND_KEY, value);
	}

	public virtual void Main()
	{
	}
}
