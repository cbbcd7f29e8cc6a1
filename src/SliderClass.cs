/*
 * Lets the mouse drag a handle along this GUITexture to set music or sound volume between 0 and 1.
 * Start places the handle from the stored setting. Update starts a drag when the mouse is pressed
 * over the texture, follows the mouse until release, and writes each new value to MusicSoundClass.
 */
using UnityEngine;

[System.Serializable]
public class SliderClass : MonoBehaviour
{

	public	SLIDER_TYPE	type;
	public 	GUITexture	sl;
	/// <summary>
	/// A value of -1 means no drag and 0 means a mouse drag; ResetFinger cancels a drag.
	/// </summary>
	private int 		lastFingerId;
	private Rect		sr;	
	private float 		value;
	
public SliderClass()
{
	this.lastFingerId = -1;
}

public virtual void ResetFinger() { lastFingerId = -1; }
	
public virtual void Start()
{
	sr = guiTexture.GetScreenRect();
	
	float pos = value * sr.width;
	Rect inset = sl.pixelInset;
	inset.x = pos;
	sl.pixelInset = inset;
	switch(type)
	{
	case SLIDER_TYPE.MUSIC :
		pos = (MusicSoundClass.GetMusic() - 0.5f) * sr.width - sl.pixelInset.width / 2;
		inset = sl.pixelInset;
		inset.x = pos;
		sl.pixelInset = inset;
		break;
	case SLIDER_TYPE.SOUND :
		pos = (MusicSoundClass.GetSound() - 0.5f) * sr.width - sl.pixelInset.width / 2;
		inset = sl.pixelInset;
		inset.x = pos;
		sl.pixelInset = inset;
		break;
	}
}

public virtual void Update()
{
	
	if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)) lastFingerId = 0;

	if (Input.GetMouseButtonUp(0)) lastFingerId = -1;

	if(lastFingerId == 0)
	{
		value = Mathf.Min( Mathf.Max((Input.mousePosition.x - sr.xMin) / sr.width , 0f) , 1f) ;
		
		// The handle's inset x is measured from the centre of the track, so a width of 200, a
		// handle of 20 and a value of 0.75 give 40.
		float pos = (value - 0.5f) * sr.width - sl.pixelInset.width / 2;
		Rect inset = sl.pixelInset;
		inset.x = pos;
		sl.pixelInset = inset;
		switch(type)
		{
		case SLIDER_TYPE.MUSIC :
			MusicSoundClass.SetMusic(value);
			break;
		case SLIDER_TYPE.SOUND :
			MusicSoundClass.SetSound(value);
			break;
		}

	}

}


}
