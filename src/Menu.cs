using System;
using UnityEngine;

/// <summary>
/// The main menu of the "menu" scene: one screen of mainMenu at a time, the click sound, level
/// start and the GUI resize.
/// </summary>
[Serializable]
public class Menu : MonoBehaviour
{
	/// <summary>
	/// The screen height the GUI layout was made for.
	/// </summary>
	public static float LAYOUT_HEIGHT = 640;

	public MainMenu mainMenu;

	public string aboutURL;

	private static Menu obj;

	public virtual void Awake()
	{
		obj = this;
	}

	public virtual void Start()
	{
		Show(mainMenu.container);
	}

	public virtual void Show(GameObject screen)
	{
		MainMenu m = mainMenu;
		foreach (GameObject go in new GameObject[] { m.container, m.aboutContainer, m.optionsContainer, m.loadingContainer, m.selectLevelContainer, m.exitContainer })
			Active.SetRecursive(go, go == screen);
	}

	public virtual void Update()
	{
		MainMenu m = mainMenu;
		// Escape opens the exit dialog from the main screen and goes back to it from the others.
		if (Input.GetKeyDown("escape"))
		{
			Show(m.container.active ? m.exitContainer : m.container);
			return;
		}
		GameObject screen = null;
		if (m.start_game.IsClick()) screen = m.selectLevelContainer;
		else if (m.options.IsClick()) screen = m.optionsContainer;
		else if (m.about.IsClick()) screen = m.aboutContainer;
		else if (m.backButton.IsClick() || m.back2Button.IsClick() || m.back3Button.IsClick() || m.noButton.IsClick()) screen = m.container;
		else if (m.highscore.IsClick()) GameService.ShowLeaderboard();
		else if (m.linkButton.IsClick()) Application.OpenURL(aboutURL);
		else if (m.yesButton.IsClick()) Application.Quit();
		else return;
		PlaySound();
		if (!screen) return;
		Show(screen);
		if (screen == m.selectLevelContainer) ((SelectLevelClass)FindObjectOfType(typeof(SelectLevelClass))).Reset();
	}

	public static void PlaySound()
	{
		obj.audio.volume = MusicSoundClass.GetSound();
		obj.audio.Play();
	}

	public static void StartLevel(int levelNumber)
	{
		obj.Show(obj.mainMenu.loadingContainer);
		AllLevelsClass.LoadLevel(levelNumber);
	}

	/// <summary>
	/// Scales the pixel insets of every GUITexture in go and below it to the screen height.
	/// </summary>
	public static void ResizeRecurcive(GameObject go)
	{
		float k = Screen.height / LAYOUT_HEIGHT;
		foreach (GUITexture t in go.GetComponentsInChildren(typeof(GUITexture), true))
			t.pixelInset = new Rect(t.pixelInset.x * k, t.pixelInset.y * k, t.pixelInset.width * k, t.pixelInset.height * k);
	}

	public virtual void Main()
	{
	}
}
