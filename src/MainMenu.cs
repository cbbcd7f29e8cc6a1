/*
 * Holds scene references for the main menu screens. Each GameObject field is a screen's container,
 * and the GUIClickClass fields that follow it are that screen's buttons. The class has no methods.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu
{

	public GameObject container;
	
	//main menu	
	public GUIClickClass		start_game;
	public GUIClickClass		highscore;
	public GUIClickClass		options;
	public GUIClickClass		about;
	
	//about
	public GameObject	aboutContainer;
	public GUIClickClass		linkButton;
	public GUIClickClass		backButton;
	
	
	//options
	public GameObject	optionsContainer;
	public GUIClickClass		back2Button;

	
	//loading
	public GameObject	loadingContainer;
	
	//select
	public GameObject selectLevelContainer;
	public GUIClickClass		back3Button;
	
	//exit
	public GameObject	exitContainer;
	public GUIClickClass		yesButton;
	public GUIClickClass		noButton;	

}
