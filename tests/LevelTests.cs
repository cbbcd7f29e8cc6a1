/*
 * Each test loads a level scene and drives it through host commands (touch, untouch, move, key,
 * click, wait), then checks the objects, labels, sounds and saved progress that result. Many
 * checks read static state that lasts between tests, such as Time.timeScale,
 * SausageClass.collectedCount, Application.loadedLevelName and Player progress, so the assembly
 * runs tests one at a time. Levels are counted from 1 in scene names and from 0 in Player calls:
 * finishing level5 records index 4 and raises the maximum level to 5.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	private static void TakeAllSausages()
	{
		// cat1 touches each of the three sausages in turn; this takes all of them only in scenes
		// that have exactly sausage1 to sausage3.
		Run("touch cat1 sausage1 0 0", "touch cat1 sausage2 0 0", "touch cat1 sausage3 0 0");
	}

	[Fact]
	public void InGameMenuOpensHintsPausesAndResumes()
	{
		Load("level1");
		// The first level opens with its hint menu showing, so time stands still until the menu is
		// closed.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Take every sausage for a medal.", Get<GUIText>("hintLabel").text);
		Assert.False(Shown("prevHintButton"));
		Run("key right");
		// The right arrow moves to the next hint, here the last, so the next button is hidden as
		// the previous one was on the first hint.
		Assert.Equal("Plates", Get<GUIText>("hintCaption").text);
		Assert.False(Shown("nextHintButton"));
		Run("key left", "click closeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("hintButton") && Shown("pauseButton"));
		Run("key escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("resumeButton"));
		Run("click resumeButton");
		Assert.Equal(1, Time.timeScale);
		Run("click hintButton");
		Assert.True(Shown("closeButton"));
		// Without hints the first level opens none and hides their button.
		foreach (HintClass hint in Object.FindObjectsOfType(typeof(HintClass))) hint.gameObject.active = false;
		// Start runs again with the hints inactive, so the level sets itself up as one that has no
		// hints.
		Get<AllLevelsClass>("level").Start();
		Assert.False(Shown("closeButton") || Shown("hintButton"));
		Load("level2");
		// Level 2 opens with no hint menu, so time runs from the start.
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("hintButton"));
		GameObject door = Host.Find("door");
		Run("click pauseButton", "click restartButton");
		Assert.Equal("level2", Application.loadedLevelName);
		// door belongs to the scene before the restart; the reload destroys it, and the implicit
		// bool test reads destroyed as false.
		Assert.False(door);
	}

	[Fact]
	public void CatButtonsAndKeysMoveControlAndTheMark()
	{
		// The second level's items replace the first's as the ones to mark.
		Load("level2");
		Load("level3");
		Assert.True(Get<CatClass>("cat1").isUnderControl);
		Run("click catButton2");
		Assert.True(Get<CatClass>("cat2").isUnderControl);
		Assert.False(Get<CatClass>("cat1").isUnderControl);
		Assert.True(Get<AudioSource>("cat2").isPlaying);
		// The controlled cat's button is drawn at alpha 0.5 and each other one at 0.15; it also
		// sits at y 0.88 instead of 0.90.
		Assert.Equal(0.5f, Get<GUITexture>("catButton2").color.a);
		Assert.Equal(0.15f, Get<GUITexture>("catButton1").color.a);
		Assert.Equal(0.88f, Host.Find("catButton2").transform.position.y);
		Assert.Equal(0.90f, Host.Find("catButton1").transform.position.y);
		// With cat2 under control, key 1 hands control to cat3 in this scene, and cat3's button
		// takes the 0.88 position.
		Run("key 1");
		Assert.True(Get<CatClass>("cat3").isUnderControl);
		Assert.Equal(0.88f, Host.Find("catButton3").transform.position.y);
	}

	[Fact]
	public void SausagesAreTakenOnceByCatsOnly()
	{
		Load("level2");
		Collider sausage = (Collider)Host.Find("sausage1").GetComponent(typeof(Collider));
		// A box touching a sausage takes nothing; only a cat's touch counts.
		Run("touch box sausage1 0 0");
		Assert.Equal(0, SausageClass.collectedCount);
		Run("touch cat1 sausage1 0 0");
		// cat2's touch comes after cat1 has already taken sausage1, so the count must stay at 1.
		PlayerLoop.Touch((Collider)Host.Find("cat2Collider").GetComponent(typeof(Collider)), sausage, Vector3.zero);
		Run("wait 0.1");
		Assert.Equal(1, SausageClass.collectedCount);
		Assert.Equal("1/3", Get<GUIText>("sausageLabel").text);
		Assert.False(Shown("sausage1"));
	}

	[Fact]
	public void ExitCompletesTheLevelAndSavesItsPoints()
	{
		Player.ResetProgress();
		Load("level5");
		TakeAllSausages();
		Run("wait 2", "touch cat3 exit 0 0");
		// Finishing level5 records index 4: the maximum level becomes 5 and index 4 keeps the
		// sausage medal and 777 points.
		Assert.Equal(5, Player.GetMaxLevel());
		Assert.True(Player.GetAllSausages(4));
		Assert.Equal(777, PlayerPrefs.GetInt("player_points_time_04"));
		Assert.Equal("LEVEL 5", Get<GUIText>("levelLabel").text);
		// The two seconds waited before touching the exit show as 00 minutes 02 seconds.
		Assert.Equal("TIME - 00 MIN 02 SEC", Get<GUIText>("timeLabel").text);
		Assert.Equal("SCORE - 777 POINTS", Get<GUIText>("pointsLabel").text);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("wonButton"));
		// Each taken sausage's icon turns to the taken texture after its delay; a last icon shows the set.
		Assert.Equal("sausageEmpty", Get<GUITexture>("sausageIcon").texture.name);
		Run("wait 2.5");
		GUITexture[] icons = (GUITexture[])Object.FindObjectsOfType(typeof(GUITexture));
		// After 2.5 more seconds, three icons show the taken texture and one more shows the whole
		// set.
		Assert.Equal(3, System.Array.FindAll(icons, t => t.gameObject.name == "sausageIcon" && t.texture.name == "sausageTaken").Length);
		Assert.Single(icons, t => t.gameObject.name == "sausageIcon" && t.texture.name == "allSausages");
		Run("key return");
		Assert.Equal("level6", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		// The sausage count starts again from 0 in the next level.
		Assert.Equal("0/3", Get<GUIText>("sausageLabel").text);
	}

	[Fact]
	public void LastLevelOpensTheWonScreen()
	{
		Load("level" + CONST.LEVEL_COUNT);
		Run("touch cat1 sausage1 0 0", "touch cat1 exit 0 0");
		Assert.True(Shown("wonButton"));
		Assert.False(Shown("nextButton") || Shown("mainMenuButton2"));
		// Taking only sausage1 is not enough for the medal of the last level, whose index is
		// LEVEL_COUNT - 1.
		Assert.False(Player.GetAllSausages(CONST.LEVEL_COUNT - 1));
		Run("key return");
		Assert.True(Shown("mainMenuButton3"));
		Assert.False(Shown("allMedals"));
		Run("click mainMenuButton3", "wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyAFallingWheelRestartsTheLevel()
	{
		Load("level2");
		GameObject cat = Host.Find("cat2");
		// A touch from a wheel that is not falling leaves the cat alive.
		Run("touch wheel cat2 0 1");
		Assert.True(cat);
		// After the wheel has moved down, its touch restarts level2, which destroys the old cat.
		Run("untouch wheel cat2", "move wheel 0 -2", "touch wheel cat2 0 1");
		Assert.False(cat);
		Assert.Equal("level2", Application.loadedLevelName);
	}

	[Fact]
	public void PlateOpensItsDoorAndSlidesItsBridge()
	{
		Load("level2");
		Run("touch cat1 plate 0 1", "wait 1.5");
		// After 1.5 s on the plate the door stands at -90 degrees about y; after 1.5 s off the
		// plate it is back at 0.
		Assert.Equal(-90, Host.Find("door").transform.rotation.eulerAngles.y);
		Assert.True(Get<AudioSource>("door").isPlaying);
		Run("untouch cat1 plate", "wait 1.5");
		Assert.Equal(0, Host.Find("door").transform.rotation.eulerAngles.y);
		Run("touch box plate2 0 1", "wait 3");
		// The bridge slides to x 2 over 3 s while the box weighs on plate2, and back to 0 over 3 s
		// after it leaves.
		Assert.Equal(2, Host.Find("bridge").transform.position.x);
		Run("untouch box plate2", "wait 3");
		Assert.Equal(0, Host.Find("bridge").transform.position.x);
	}

	[Fact]
	public void BodiesReactToWhatTouchesThem()
	{
		Load("level2");
		// The trampoline throws a cat landing on it up to its jump height.
		Run("touch batut cat1 0 -1");
		// The speed that lifts a body 1.55 units against gravity 9.81 is sqrt(2 * 9.81 * 1.55),
		// about 5.515; the 3 means the speeds are compared to three decimal places.
		Assert.Equal(Mathf.Sqrt(2 * 9.81f * 1.55f), Get<Rigidbody>("cat1").velocity.y, 3);
		Assert.True(Get<AudioSource>("batut").isPlaying);
		// A little cat, not under control, is flung when it leaves the swing a big cat stands on.
		Run("key 2", "touch swing cat3 0 -1", "touch swing cat1 0 -1", "move cat1 1 0", "untouch swing cat1");
		// The expected sideways speed is four times 1 + 20 * Host.STEP, again compared to three
		// decimal places.
		Assert.Equal((1 + 20 * Host.STEP) * 4, Get<Rigidbody>("cat1").velocity.x, 3);
		// The wheel hums while it rolls and falls silent when the game pauses.
		Run("move wheel 0 0 -2");
		Assert.True(Get<AudioSource>("wheel").isPlaying);
		Run("click pauseButton");
		Assert.False(Get<AudioSource>("wheel").isPlaying);
		Run("click resumeButton");
		Assert.True(Get<AudioSource>("wheel").isPlaying);
		// A box knocks when it hits something fast, not when a cat touches it.
		Run("move box 0 -1", "touch box cat2 -1 0");
		Assert.False(Get<AudioSource>("box").isPlaying);
		// A body knows what touches each side.
		Assert.Equal(Get<Collider>("box"), Get<RigidbodyClass>("cat2").leftCollider);
		Run("touch box swing 1 0");
		Assert.True(Get<AudioSource>("box").isPlaying);
		RigidbodyClass cat2 = Get<RigidbodyClass>("cat2");
		Run("touch cat2 board 0 1");
		Assert.Equal(Get<Collider>("board"), cat2.downCollider);
		Run("untouch cat2 board");
		Assert.Null(cat2.downCollider);
	}
}
