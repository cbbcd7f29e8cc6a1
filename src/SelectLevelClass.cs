/*
 * Runs the level-select screen as two pages of 15 levels. Reset gives each button its label, makes
 * it selectable up to Player.GetMaxLevel, and adds the medal when all sausages on that level were
 * collected. Update switches pages or starts a level that was clicked and is selectable.
 */
using UnityEngine;

[System.Serializable]
public class SelectLevelClass : MonoBehaviour
{

public	GUIClickClass[]	levelButtons;
public	GUIClickClass 	prevButton;
public	GUIClickClass 	nextButton;

public	Texture2D		medalTexture;

public	int				currentPage;


public virtual void Reset() 
{
	print("Player.GetMaxLevel() = " + Player.GetMaxLevel());
	for (int i = 0; i < levelButtons.Length; i++) 
	{
		GUIClickClass gc = levelButtons[i];
		LevelButtonClass levelButton = gc.GetComponent<LevelButtonClass>();
		// Level indices are zero-based and the label is one higher, so button 3 on page 1 is level
		// 18 with the label 19.
		int thisLevel = i + currentPage * 15;
	
		levelButton.label = (thisLevel + 1); 
		
		if (Player.GetMaxLevel() >= thisLevel) levelButton.selectable = true;
		else levelButton.selectable = false;
	
		if (Player.GetAllSausages(thisLevel)) levelButton.textureMadal = medalTexture;
		else levelButton.textureMadal = null;
		
		levelButton.UpdateSettings();
	}
	
	if (currentPage == 0)
	{
		Active.SetRecursive(nextButton, true);
		Active.SetRecursive(prevButton, false);
	}
	else
	{
		Active.SetRecursive(nextButton, false);
		Active.SetRecursive(prevButton, true);
	}
}

public virtual void Update()
{
	if (nextButton.IsClick())
	{
		Menu.PlaySound();
		currentPage = 1;
		Reset();
	}
	else if (prevButton.IsClick())
	{
		Menu.PlaySound();
		currentPage = 0;
		Reset();
	}
	else
	{
		for (int i = 0; i < levelButtons.Length; i++) 
		{
			GUIClickClass gc = levelButtons[i];
			LevelButtonClass levelButton = gc.GetComponent<LevelButtonClass>();
			
			if (levelButton.selectable && gc.IsClick()) 
				Menu.StartLevel(i + currentPage * 15);
		}
	}
}
}
