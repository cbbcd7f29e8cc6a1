/*
 * Drives the in-level menus. Five containers (HUD, pause, level complete, hints and won) are
 * switched by Pause, Resume, ShowHint, CompleteLevel and Won, each of which passes true for its
 * own container and false for the other four. Update polls keys and buttons every frame and routes
 * them to those methods, which pass pause, resume, restart, level and cat changes to
 * AllLevelsClass and music changes to MusicClass. Awake must store the instance before the static
 * PlaySound is used. Reset runs as a coroutine at level start and loads that level's hints.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class GameMenuClass : MonoBehaviour
{

	//=================================================================
	private HintClass[] hints;
	
	public GameObject	gameMenuContainer;
		public GUIClickClass	hintButton;
		public GUIClickClass	pauseButton;
		public GUIClickClass[]	catsButtons;
		public GUIText			sausageLabel;
	
	public GameObject	pauseMenuContainer;
		public GUIClickClass	resumeButton;
		public GUIClickClass	restartButton;
		public GUIClickClass	mainMenuButton;
		
	public GameObject	completeMenuContainer;
		public GUIText			timeLabel;
		public GameObject		sausage;
		/// <summary>
		/// Holds the clones CompleteLevel builds for the sausage row after slot 0, so the next call
		/// can destroy them before building a new row.
		/// </summary>
		private GameObject[]	_sausages;
		public Texture[]		sausageTextures;
		public GUIText			pointsLabel;
		public GUIText			levelLabel;
		public GUIClickClass	nextButton;
		public GUIClickClass	wonButton;
		public GUIClickClass	mainMenuButton2;
		
	public GameObject	hintMenuContainer;
		public GUIClickClass	closeButton;
		public GUIClickClass	nextHintButton;		
		public GUIClickClass	prevHintButton;
		public GUIText			hintLabel;
		public GUIText			hintCaption;
		public GUITexture		hintIcon;

	public GameObject	wonMenuContainer;
		public GUIClickClass	mainMenuButton3;
		public GameObject		allMedalsP;
	

	//static
	private static GameMenuClass obj;
	private int currentHint;
	
public static void HideButton(GUIClickClass button)
{
	Active.SetRecursive(button.transform.parent.gameObject, false, false);
}

public static void UnhideButton(GUIClickClass button)
{
	Active.SetRecursive(button.transform.parent.gameObject, true, false);
}

/// <summary>
/// Treats an empty array the same as null, so the rest of the class only has to test whether hints
/// is null.
/// </summary>
void SetHint(HintClass[] hints)
{
	if (hints == null || (hints != null && hints.Length == 0))
	{
		this.hints = null;
		HideButton(hintButton);
	}
	else
	{
		this.hints = hints;
		UnhideButton(hintButton);
	}
}

public virtual void Awake()
{
	obj = this;
	
	Menu.ResizeRecurcive(gameObject);
	float z = 2;
	Vector3 v = prevHintButton.transform.position;
	v.z = z;
	prevHintButton.transform.position = v;
}

//static function
public static void PlaySound()
{
	obj.audio.volume = MusicSoundClass.GetSound();
	obj.audio.Play();
}

public virtual IEnumerator Reset(HintClass[] hints)
{
	Active.SetRecursive(gameMenuContainer, true);
	Active.SetRecursive(pauseMenuContainer, false);
	Active.SetRecursive(completeMenuContainer, false);
	Active.SetRecursive(hintMenuContainer, false);
	
	SetHint(hints);
	
	sausageLabel.text = SausageClass.collectedCount + "/" + SausageClass.onLevelCount;
	
	MusicClass.PlayGameMusic();
	
	if (AllLevelsClass.GetLevelNumber() == 0 && this.hints != null)//first level
	{
		yield return new WaitForSeconds(0.1f);
		ShowHint();
	}
}



public virtual void Leave()
{
	// Pause and the won button already start menu music before their panels appear, so only the
	// complete panel's main menu button switches the music here.
	if (mainMenuButton2.IsClick())MusicClass.PlayMenuMusic();	
	new MainMenu();	
	AllLevelsClass.ClearAll();
    LoaderClass.loadLevel = "menu";
   	Application.LoadLevel("ldr");
}

public virtual void Update()
{
	// This flag is cleared by the cat branches and when nothing was pressed, so the click sound
	// plays only for a matched button.
	bool doPlayMenuSound = true;
	
	// Escape steps back from whichever panel is shown, tested in this order: the HUD pauses, pause
	// resumes with game music, the hint panel closes, and the complete or won panel leaves to the
	// menu.
	if (Input.GetKeyDown("escape"))
	{
		if (gameMenuContainer.active)
		{
			Pause();
		}
		else if (pauseMenuContainer.active)
		{
			MusicClass.PlayGameMusic();
			Resume();
		}
		else if (hintMenuContainer.active)
		{
			// Restores the caption colour that ShowHint changed to (0.5, 0.2, 0).
			hintCaption.font.material.SetColor("_Emission", new Color(0.5f,0.5f,0.5f));
			Resume();
		}
		else if (completeMenuContainer.active || wonMenuContainer.active)
		{
			Leave();
		}
	}
	
	// Enter on the complete panel reads the won button's state, which CompleteLevel sets through
	// isLast: it goes to the won panel after the last level and to the next level otherwise.
	if (Input.GetKeyDown("return"))
	{
		if (completeMenuContainer.active)
		{
			if (wonButton.gameObject.active)
			{
				MusicClass.PlayMenuMusic();
				Won();
			}
			else NextLevel();
		}
	}
	
	if (hintMenuContainer.active)
	{
		if (Input.GetKeyDown("right")) NextHint();
		if (Input.GetKeyDown("left")) PrevHint();
	}

	// Only the first match in this chain is handled each frame.
	if (hintButton.IsClick())
	{
		ShowHint();
	}
	else if (pauseButton.IsClick())
	{
		Pause();
	}
	else if (resumeButton.IsClick())
	{
		MusicClass.PlayGameMusic();
		Resume();
	}
	else if (restartButton.IsClick())
	{
		Restart();
	}
	else if (mainMenuButton.IsClick() || mainMenuButton2.IsClick() || mainMenuButton3.IsClick())
	{
		Leave();
	}
	else if (catsButtons[0].IsClick() || Input.GetKey(KeyCode.Alpha3))
	{
		SelectCat(CAT_TYPE.LITTLE, true);
		doPlayMenuSound = false;
	}
	else if (catsButtons[1].IsClick() || Input.GetKey(KeyCode.Alpha2))
	{
		SelectCat(CAT_TYPE.MIDDLE, true);
		doPlayMenuSound = false;
	}
	else if (catsButtons[2].IsClick() || Input.GetKey(KeyCode.Alpha1))
	{
		SelectCat(CAT_TYPE.BIG, true);
		doPlayMenuSound = false;
	}
	else if (nextButton.IsClick())
	{
		NextLevel();
	}
	else if (closeButton.IsClick())
	{
		hintCaption.font.material.SetColor("_Emission", new Color(0.5f,0.5f,0.5f));
		Resume();
	}
	else if (nextHintButton.IsClick())
	{
		NextHint();
	}
	else if (prevHintButton.IsClick())
	{
		PrevHint();
	}
	else if (wonButton.IsClick())
	{
		MusicClass.PlayMenuMusic();
		Won();
	}
	else
	{
		doPlayMenuSound = false;
	}
	
	if (doPlayMenuSound) PlaySound();

}

void NextHint()
{
	if(currentHint < hints.Length - 1)
	{
		currentHint++;
		UpdateHint();
	}
}

void PrevHint()
{
	if(currentHint > 0)
	{
		currentHint--;
		UpdateHint();
	}
}


/// <summary>
/// The all-medals marker shows only when Player.GetAllSausages is true for every level from 0 to
/// CONST.LEVEL_COUNT - 1.
/// </summary>
public virtual void Won()
{
	Active.SetRecursive(gameMenuContainer, false);
	Active.SetRecursive(pauseMenuContainer, false);
	Active.SetRecursive(completeMenuContainer, false);
	Active.SetRecursive(hintMenuContainer, false);
	Active.SetRecursive(wonMenuContainer, true);
	
	bool allMedals = true;
	for (int i = 0; i < CONST.LEVEL_COUNT; i++) 
		allMedals &= Player.GetAllSausages(i);
	
	if (allMedals) Active.Set(allMedalsP, true);
	else Active.Set(allMedalsP, false);
}

/// <summary>
/// Assumes hints is not null, because UpdateHint indexes it; Reset calls this on level 0 only when
/// hints were set.
/// </summary>
public virtual void ShowHint()
{	
	AllLevelsClass.Pause();
	
	Active.SetRecursive(gameMenuContainer, false);
	Active.SetRecursive(pauseMenuContainer, false);
	Active.SetRecursive(completeMenuContainer, false);
	Active.SetRecursive(hintMenuContainer, true);	
	Active.SetRecursive(wonMenuContainer, false);	
	
	currentHint = 0;
	UpdateHint();
	hintCaption.font.material.SetColor("_Emission", new Color(0.5f,0.2f,0.0f));
}

/// <summary>
/// Fits the icon into a 200x90 box centred on the origin without enlarging it. rk is the largest of
/// height/90, width/200 and 1. A 400x90 texture gives rk 2 and an inset of (-100, -22.5, 200, 45);
/// a 100x50 texture keeps rk 1 and its own size.
/// </summary>
void UpdateHint()
{
	hintLabel.text = hints[currentHint].hintText;
	hintCaption.text = hints[currentHint].hintCaption;
	Texture tex = hints[currentHint].hintTexture;
	hintIcon.texture = tex;
	
	if (tex) 
	{
		float rk = Mathf.Max(Mathf.Max((tex.height / 90f),(tex.width / 200f)),1f);
		hintIcon.pixelInset = new Rect((0 - tex.width) / 2 / rk , (0 - tex.height) / 2 / rk, tex.width / rk, tex.height / rk); 
	} 

	
	// With 3 hints, index 0 shows only the next button, index 1 shows both, and index 2 shows only
	// the previous button.
	Active.Set(nextHintButton, currentHint <= hints.Length - 2);
	Active.SetRecursive(prevHintButton, currentHint >= 1);
}

public virtual void Pause()
{
	print("pause");
	Active.SetRecursive(gameMenuContainer, false);
	Active.SetRecursive(pauseMenuContainer, true);
	Active.SetRecursive(completeMenuContainer, false);
	Active.SetRecursive(hintMenuContainer, false);
	Active.SetRecursive(wonMenuContainer, false);
	
	AllLevelsClass.Pause();
	
	MusicClass.PlayMenuMusic();
}



public virtual void Resume()
{
	print("resume");
	Active.SetRecursive(gameMenuContainer, true);
	Active.SetRecursive(pauseMenuContainer, false);
	Active.SetRecursive(completeMenuContainer, false);
	Active.SetRecursive(hintMenuContainer, false);
	Active.SetRecursive(wonMenuContainer, false);
	
	// Switching the HUD back on may bring back the hint button, so it is hidden again when the
	// level has no hints.
	if (hints == null) HideButton(hintButton);
	AllLevelsClass.Resume();
}

public virtual void Restart()
{
	AllLevelsClass.RestartLevel();
	MusicClass.PlayGameMusic();
}

public virtual void CompleteLevel(float levelTime, float points, bool isLast)
{
	Active.SetRecursive(gameMenuContainer, false);
	Active.SetRecursive(pauseMenuContainer, false);
	Active.SetRecursive(completeMenuContainer, true);
	Active.SetRecursive(hintMenuContainer, false);
	Active.SetRecursive(wonMenuContainer, false);
	
	// On the last level the next button and the second main menu button are hidden, so the won
	// button is the way forward; on other levels the won button is hidden instead.
	if (isLast) 
	{
		HideButton(nextButton);
		HideButton(mainMenuButton2);
	}
	else HideButton(wonButton);
	
	levelLabel.text = "LEVEL " + (AllLevelsClass.GetLevelNumber() + 1);
	
	// 125.7 seconds gives "02 MIN 05 SEC".
	timeLabel.text = "TIME - " + Mathf.Floor(levelTime / 60).ToString("00") 
		+ " MIN " + Mathf.Floor(levelTime % 60).ToString("00") + " SEC";
	
	{
		if (_sausages != null) 
			foreach (GameObject go in _sausages) Destroy(go);
	
		// Lays out one slot per sausage on the level, spaced 0.075 apart and centred on 0.5, with
		// the template object as slot 0. With 5 slots the offset is 0.35, giving slots at 0.35,
		// 0.425, 0.5, 0.575 and 0.65.
		float x =  0.075f ;
		float offset = 0.5f - x * (SausageClass.onLevelCount - 1) / 2;
		Vector3 pos = sausage.transform.position;
		pos.x = offset ;
		sausage.transform.position = pos;
		GUITexture sausageGO = sausage.GetComponent<GUITexture>();
		
		float j = 0;
		_sausages = new GameObject[SausageClass.onLevelCount];
		
		if (SausageClass.collectedCount > 0)
		{
			SausageAnimClass sausagesAnim = sausage.GetComponent<SausageAnimClass>();
			sausagesAnim.firstTexture = sausageTextures[0];
			sausagesAnim.secondTexture = sausageTextures[1];
			sausagesAnim.StartAnim(++j, false);
		}
		else sausageGO.texture = sausageTextures[0];
		
		
		// Clone i fills slot i + 1 and animates only if that slot is below collectedCount. Each
		// animated item gets the next value of j in slot order. With 3 of 5 collected, slot 0 and
		// clones 0 and 1 animate with j = 1, 2 and 3, while clones 2 and 3 stay still.
		for (int i = 0; i < SausageClass.onLevelCount - 1; i++)
		{		
			_sausages[i] = (GameObject)Instantiate(sausage, new Vector3(sausage.transform.position.x + (i + 1) * x,0.54f, 3.1f), Quaternion.identity);
			_sausages[i].transform.parent = sausage.transform.parent;
			sausageGO = _sausages[i].GetComponent<GUITexture>();

			SausageAnimClass sausagesAnim = _sausages[i].GetComponent<SausageAnimClass>();
			if (i < SausageClass.collectedCount - 1)
			{
				sausagesAnim.firstTexture = sausageTextures[0];
				sausagesAnim.secondTexture = sausageTextures[1];
				sausagesAnim.StartAnim(++j, false);
			}
			else 
			{
				sausageGO.texture = sausageTextures[0];
				sausagesAnim.NoAnim();
			}
		}
		
		// When every sausage was collected, one more object is placed one step past the last slot,
		// sized to the third texture and started last.
		if (SausageClass.collectedCount == SausageClass.onLevelCount) 
		{
			int i = SausageClass.onLevelCount - 1;
			_sausages[i] = (GameObject)Instantiate(sausage, new Vector3(sausage.transform.position.x + (i + 1) * x,0.54f, 3.1f), Quaternion.identity);
			_sausages[i].transform.parent = sausage.transform.parent;
			sausageGO = _sausages[i].GetComponent<GUITexture>();
			sausageGO.texture = null;
			sausageGO.pixelInset = new Rect(0 - sausageTextures[2].width / 2, 0 - sausageTextures[2].height / 2, 
				sausageTextures[2].width , sausageTextures[2].height);
			
			SausageAnimClass sausagesAnim = _sausages[i].GetComponent<SausageAnimClass>();
			sausagesAnim.firstTexture = null;
			sausagesAnim.secondTexture = sausageTextures[2];
			sausagesAnim.StartAnim(++j, true);
		}
	}
	
	// The float score is rounded and padded to three digits, so 42.6 shows as 043.
	pointsLabel.text = "SCORE - " + points.ToString("000") + " POINTS";	
	
	AllLevelsClass.Pause();
	
	MusicClass.PlayCompleteMusic();
}

/// <summary>
/// Gives catsButtons[(int)type - 1] an alpha of 0.5 and the others 0.15. This lines up with
/// catsButtons[0] as LITTLE only if LITTLE, MIDDLE and BIG cast to 1, 2 and 3.
/// </summary>
public virtual void SelectCat(CAT_TYPE type, bool playSound)
{
	AllLevelsClass.SelectCat(type, playSound);
	for (int i = 0; i < 3; i++) 
	{
		GUITexture gt = catsButtons[i].guiTexture;
		if (i == (int)type - 1) 
		{
			Color c = gt.color;
			c.a = 0.5f;
			gt.color = c;
		}
		else 
		{
			Color c = gt.color;
			c.a = 0.15f;
			gt.color = c;
		}
	}
}

public virtual void NextLevel()
{
	AllLevelsClass.NextLevel();
}
}
