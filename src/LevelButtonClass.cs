/*
 * Draws one level-select button with immediate-mode GUI: a background texture rotated by angle
 * about its centre, the level number as one or two digit textures, and an optional medal.
 * UpdateSettings turns the transform's viewport position into the pixel rectangles that OnGUI
 * draws. It runs at Start and, in the editor, on every OnGUI call so inspector changes show at
 * once.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class LevelButtonClass : MonoBehaviour
{
	
	public	int			label = 0;
	
	public	Texture2D	textureActive;
	public	Texture2D	textureInactive;
	public	Texture2D[]	textureNumbers;
	public 	Texture2D	textureMadal;
	public	float		corr = 7;
	public 	bool		flipMedal;
	public	Vector2		offsetMedal;
	
	
	private Texture2D	texture;		
	public	float		angle;
	public	Vector2		size  		= new Vector2(128f,128f);
	public 	Vector2 	sizeMedal  	= new Vector2(37f,66f);
	public	bool		selectable	= false;
	
	private Rect		part 		= new Rect(0,0,64,64);
	private Vector2		pos 		= new Vector2(0,0);
	private Rect		rect;			
	private Vector2		pivot;
	private	Rect		rectNumber;	
	private Rect		rect2Number1;
	private Rect		rect2Number2;	
	private Rect		rectMedal;	
		
public virtual void Start()
{
	UpdateSettings();
}

public virtual void UpdateSettings()
{
	if (selectable) texture = textureActive;
	else texture = textureInactive;
				
	// Converts viewport coordinates to GUI pixels with y flipped, so (0.5, 0.25) on an 800x600
	// screen gives (400, 450).
	pos = new Vector2(transform.position.x * Screen.width, (1.0f - transform.position.y) * Screen.height);
	
	rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f,
		size.x, size.y);
		
	// Moves the digit and medal anchor corr pixels along the rotation: with corr 7, angle 0 shifts
	// it up 7 px and angle 90 shifts it right 7 px.
	pos += corr * new Vector2(Mathf.Sin(angle * Mathf.Deg2Rad), - Mathf.Cos(angle * Mathf.Deg2Rad));
		
	float x = textureNumbers[0].width;
	float y = textureNumbers[0].height;
	
	rectNumber = new Rect(pos.x - x / 2, pos.y - y / 2, x, y);
	rect2Number1 = new Rect(pos.x - x, pos.y - y / 2, x, y);
	rect2Number2 = new Rect(pos.x , pos.y - y / 2, x, y);
	
	pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	rectMedal = new Rect(pos.x + offsetMedal.x, pos.y + offsetMedal.y, sizeMedal.x, sizeMedal.y);
	
	if (flipMedal) rectMedal.width = -rectMedal.width;	
	
}

public virtual void OnGUI()
{
	if (Application.isEditor) UpdateSettings();
	
		Matrix4x4 matrixBackup = GUI.matrix;
		GUI.depth = 0;
 		GUIUtility.RotateAroundPivot(angle, pivot);
		GUI.DrawTexture(rect, texture);
		// Restoring the matrix here keeps the digits and the medal unrotated.
		GUI.matrix = matrixBackup;
		
		// Labels from 10 up draw the tens and units digits side by side, so 12 draws
		// textureNumbers[1] and then textureNumbers[2].
		if (label < 10) GUI.DrawTexture(rectNumber, textureNumbers[label]);
		else 
		{
			GUI.DrawTexture(rect2Number1, textureNumbers[label / 10]);
			GUI.DrawTexture(rect2Number2, textureNumbers[label % 10]);
		}
		
		if (textureMadal) GUI.DrawTexture(rectMedal, textureMadal);
		
}
}
