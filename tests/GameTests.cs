// One test for each of the game's jobs, and the rules they rest on, driving the player's scenes through Engine.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test begins with Start, because Engine, PlayerPrefs and the AppController values are
/// static and outlive a test; the assembly attribute keeps tests from running at the same time on
/// that shared state.
/// </summary>
public class GameTests
{
	// The game from its splash, with the shared values at their start, moved on to the given scene; the log starts empty.
	static void Start(int level)
	{
		Engine.Reset();
		Scenes.Register();
		// Engine.Reset leaves the game's statics alone, so these are set back here; any
		// AppController values not listed keep whatever an earlier test left.
		AppController.SoundChk = AppController.isSound = true;
		AppController.isDialogue = AppController.isPaused = AppController.chartBoostMainMenu = SoundInit.AudioBegin = false;
		AppController.RateUs = AppController.isPlayed = 0;
		// In Start, scene 0 loads first, so the splash's Awake calls set the static activities of
		// SoundPoolInit and GoogleAnalytics before any other scene loads.
		Load(0);
		if (level > 0)
			Load(level);
		// Cleared so that a test's assertions on Engine.Log see only what that test did.
		Engine.Log.Clear();
	}

	static void Load(int level)
	{
		Application.LoadLevel(level);
		Engine.Frame();
	}

	static GameObject Find(string name) => Engine.Objects.Find(o => o.name == name && o.activeInHierarchy);
	/// <summary>
	/// Only the draggable one of a same-named item and outline.
	/// </summary>
	static GameObject Item(string name) => Engine.Objects.Find(o => o.name == name && o.activeInHierarchy && o.GetComponent<ItemDrag>() != null);
	static bool Shown(string name) => Find(name) != null;
	static Vector2 At(GameObject o) => Camera.main.WorldToScreenPoint(o.transform.position);
	static int Count(string line) => Engine.Log.Count(l => l == line);

	static void Put(Vector2 screen, TouchPhase phase)
	{
		Engine.Finger(screen, phase);
		Engine.Frame();
	}

	static void Down(string name) => Put(At(Find(name)), TouchPhase.Began);
	/// <summary>
	/// Lifts at Input.mousePosition, where the last Put left the finger.
	/// </summary>
	static void Up() => Put(Input.mousePosition, TouchPhase.Ended);

	static void Tap(string name)
	{
		Down(name);
		Up();
	}

	static void Drag(string name, string target)
	{
		var item = Item(name);
		// Excluding the item lets Drag("Item1", "Item1") land on the outline of that name.
		var onto = Engine.Objects.Find(o => o.name == target && o.activeInHierarchy && o != item);
		// Takes one frame for each step: the touch begins on the item, moves onto the target and
		// ends there.
		Put(At(item), TouchPhase.Began);
		Put(At(onto), TouchPhase.Moved);
		Put(At(onto), TouchPhase.Ended);
	}

	static void Escape()
	{
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		// The first frame sees the key; the second performs any load that the press made pending.
		Engine.Frame();
	}

	static void Wait(float seconds)
	{
		// Engine advances 1/30 second per frame at timeScale 1, so Wait(2) is 60 frames.
		for (int i = 0; i < seconds * 30; i++)
			Engine.Frame();
	}

	static int Cleared(string name)
	{
		var texture = Find(name).GetComponent<SpriteRenderer>().sprite.texture;
		// Pixels with alpha 0 show how much of the sprite the eraser has cleared.
		return texture.GetPixels(0, 0, texture.width, texture.height).Count(c => c.a == 0);
	}

	[Fact]
	public void SplashKeepsTheScreenOnAndOpensTheMenuAfterFiveSeconds()
	{
		Start(0);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// Just under five seconds in, the splash still shows; 0.2 seconds more takes it past five.
		Wait(4.9f);
		Assert.Equal(0, Application.loadedLevel);
		Wait(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonsOpenTheLevelSelectAndTheHelpScreenAndBackLeadsHome()
	{
		Start(1);
		Tap("Help");
		Assert.Equal(2, Application.loadedLevel);
		Tap("Back");
		Assert.Equal(1, Application.loadedLevel);
		Tap("Play");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void MoreGamesAndRateUsSendTheirEventAndOpenTheStore()
	{
		Start(1);
		Tap("MoreGames");
		Tap("RateUs");
		// Each press logs, in order, the click sound, its analytics event and the store link it
		// opens.
		Assert.Equal(new[] {
			"Android playSound(0, False)", "Android generateGAEvent(UX, touch, MoreGames, )", "OpenURL market://search?q=pub:GARVAVEX+(Sample+Game+Studio)",
			"Android playSound(0, False)", "Android generateGAEvent(UX, touch, RateUs, )", "OpenURL market://details?id=com.garvavex.cleanupspa" }, Engine.Log);
	}

	[Fact]
	public void SoundButtonSwapsTheIconsSilencesClicksAndTheMenuResyncsFromThePause()
	{
		Start(1);
		Tap("Sound");
		Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
		Assert.False(AppController.SoundChk || AppController.isSound);
		Assert.True(AudioListener.pause);
		Engine.Log.Clear();
		Tap("Help");
		Tap("Back");
		// With sound off, button clicks make no sound, even after moving between scenes.
		Assert.DoesNotContain("Android playSound(0, False)", Engine.Log);
		Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
		Tap("Sound");
		Assert.True(Shown("SoundOn") && !Shown("SoundOff"));
		Assert.True(AppController.SoundChk && AppController.isSound);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void EscapeQuitsTheMenuOrOffersRatingOncePlayedAndGoesBackElsewhere()
	{
		Start(1);
		Escape();
		Assert.True(Engine.Quitting);
		Start(1);
		AppController.isPlayed = 1;
		Escape();
		Assert.True(Shown("RateUsDialogue") && AppController.isDialogue);
		Escape();
		Tap("Play");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Engine.Quitting);
		// Escape from Help or from the level select goes to the menu, and from a level it goes to
		// the level select.
		foreach (var (from, to) in new[] { (2, 1), (3, 1), (6, 3) })
		{
			Start(from);
			Escape();
			Assert.Equal(to, Application.loadedLevel);
		}
	}

	[Fact]
	public void RatingDialogueRateStoresTheRatingAndQuitQuits()
	{
		Start(1);
		AppController.isPlayed = 1;
		Escape();
		Tap("Rate");
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("RateUs"), AppController.RateUs));
		Assert.False(Shown("RateUsDialogue") || AppController.isDialogue);
		Assert.Contains("Android generateGAEvent(UX, touch, RateUs, )", Engine.Log);
		Assert.Contains("OpenURL market://details?id=com.garvavex.cleanupspa", Engine.Log);
		Escape();
		Assert.True(Engine.Quitting);
		Start(1);
		AppController.isPlayed = 1;
		Escape();
		Tap("Quit");
		Assert.True(Engine.Quitting);
		Assert.False(AppController.isDialogue);
	}

	[Fact]
	public void RatingKeepsARatingAlreadyStored()
	{
		Start(1);
		PlayerPrefs.SetInt("RateUs", 2);
		AppController.isPlayed = 1;
		Escape();
		Tap("Rate");
		// A stored rating of 2 is kept and not overwritten with 1.
		Assert.Equal((2, 2), (PlayerPrefs.GetInt("RateUs"), AppController.RateUs));
	}

	[Fact]
	public void LevelSelectPagesShowOnePanelAndLevelButtonsLoadTheirLevel()
	{
		Start(3);
		Tap("Page2");
		Assert.True(Shown("Panel2") && !Shown("Panel1") && !Shown("Panel3"));
		Tap("Room");
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void LevelResetsTheRoundAndItsTimerCountsMinutesAndSeconds()
	{
		Start(0);
		AppController.LevelComplete = 40;
		AppController.WinOrLoose = "Win";
		AppController.LevelName = "Spa";
		AppController.isPaused = true;
		Time.timeScale = 0;
		Load(4);
		// Loading a level puts these values back to their start, whatever came before.
		Assert.Equal((0, "", "", false, 1f), (AppController.LevelComplete, AppController.WinOrLoose, AppController.LevelName, AppController.isPaused, Time.timeScale));
		Wait(59.6f);
		// The timer shows mm:ss: 59.6 seconds in it reads 00:59, and at 65.1 seconds it reads
		// 01:05.
		Assert.Equal("00:59", Engine.Labels.Single());
		Wait(5.5f);
		Assert.Equal("01:05", Engine.Labels.Single());
	}

	[Fact]
	public void ItemsOnTheirOutlineOrInTheBasketCountAndDraggingHoldsTheXRange()
	{
		Start(4);
		Drag("Item1", "Item1");
		Assert.Null(Item("Item1"));
		// The draggable Item1 is gone, and its outline's alpha is set to 255.
		Assert.Equal(255, Find("Item1").GetComponent<SpriteRenderer>().color.a);
		Drag("Litter", "Basket");
		Assert.False(Shown("Litter"));
		// The placed item and the litter in the basket count one each.
		Assert.Equal(2, AppController.LevelComplete);
		Put(At(Item("Item2")), TouchPhase.Began);
		Put(new Vector2(1279, At(Item("Item2")).y), TouchPhase.Moved);
		// The finger's screen x of 1279 maps to about 6.39 world units, yet the item holds at
		// 5.874433 and is still there a frame later.
		Assert.Equal(5.874433f, Item("Item2").transform.position.x);
		Engine.Frame();
		Assert.Equal(5.874433f, Item("Item2").transform.position.x);
	}

	[Fact]
	public void HintShowsWhileHeldOneToolShowsAndAStainCountsItsToolOnceASecondLater()
	{
		Start(4);
		Down("Hint");
		Assert.True(Shown("ImageHint"));
		Up();
		Assert.False(Shown("ImageHint"));
		Tap("BrushBtn");
		Tap("SpongeBtn");
		Assert.True(Shown("Sponge") && !Shown("Brush"));
		Drag("Sponge", "SpongeStain");
		// A stain counts its tool only after a second; dragging the sponge away and back onto a
		// stain already counted replays its animation without counting again.
		Assert.Equal(0, AppController.LevelComplete);
		Wait(1.1f);
		Assert.Equal(1, AppController.LevelComplete);
		Drag("Sponge", "Timer");
		Drag("Sponge", "SpongeStain");
		Wait(1.1f);
		Assert.Equal(1, AppController.LevelComplete);
		Assert.Equal(2, Count("SetTrigger Start on SpongeStain"));
	}

	[Fact]
	public void DustSpotShowsItsObjectUntilTheFingerLifts()
	{
		Start(4);
		Down("Dust2");
		Assert.True(Shown("Found2") && !Shown("Found1"));
		Up();
		Assert.False(Shown("Found2"));
	}

	[Fact]
	public void EraserClearsTheStampUnderTheFingerButNotPastTheSpriteEdge()
	{
		Start(4);
		Tap("Dirt");
		// A tap at the centre clears the whole 16x16 stamp, which is 256 pixels, and plays sound
		// 1.
		Assert.Equal(256, Cleared("Dirt"));
		Assert.Equal(new[] { "Android playSound(1, False)" }, Engine.Log);
		Start(4);
		var centre = At(Find("Dirt"));
		// At 47.5 pixels left and down from the centre of the 100-pixel sprite, the stamp runs
		// past the edge: only 100 pixels clear, and no error is logged.
		Put(new Vector2(centre.x - 47.5f, centre.y - 47.5f), TouchPhase.Began);
		Assert.Equal(100, Cleared("Dirt"));
		Assert.DoesNotContain(Engine.Log, line => line.StartsWith("Error"));
	}

	[Fact]
	public void PlacingEverythingWinsWith1000AndNextCachesTheAdsAndOpensTheWinScreen()
	{
		Start(5);
		// Room's total of 50 is made up of 46 items, the litter and the three stains.
		for (int i = 1; i <= 46; i++)
			Drag("Item" + i, "Item" + i);
		Drag("Litter", "Basket");
		foreach (var tool in new[] { "Brush", "Cleaner", "Sponge" })
		{
			Tap(tool + "Btn");
			Drag(tool, tool + "Stain");
		}
		Wait(1.1f);
		// The win sets the result, a score of 1000 and the level name, and stops time with
		// timeScale 0.
		Assert.Equal(("Win", 1000, "Room", 0f), (AppController.WinOrLoose, AppController.Score, AppController.LevelName, Time.timeScale));
		Assert.Equal(1, Count("Chartboost cache LoopEnd"));
		Tap("Next");
		Assert.Contains("Chartboost cache MainMenu", Engine.Log);
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void ALaterWinScoresThousandOverItsMinutesAndTimeRunningOutLosesWith200()
	{
		Start(4);
		Wait(150);
		// After 150 seconds, reaching Spa's total of 56 wins with a score of 500.
		AppController.LevelComplete = 56;
		Engine.Frame();
		Assert.Equal(500, AppController.Score);
		Start(4);
		// Five minutes with nothing placed ends in a loss with a score of 200.
		Wait(300);
		Assert.Equal(("Loose", 200), (AppController.WinOrLoose, AppController.Score));
		Tap("Next");
		Assert.Equal(8, Application.loadedLevel);
	}

	[Fact]
	public void NextWithNoResultLoadsNothingAndHomeReturnsToTheMenu()
	{
		Start(4);
		// Next is shown by hand with no result set, so tapping it loads nothing.
		Engine.Objects.Find(o => o.name == "Next").SetActive(true);
		Engine.Frame();
		Tap("Next");
		Assert.Equal(4, Application.loadedLevel);
		Tap("Home");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ResultScreenShowsTheScoreAndItsButtonsReplayGoOnOrGoHome()
	{
		Start(0);
		AppController.Score = 333;
		AppController.LevelName = "Beach";
		Load(7);
		Assert.Equal("333", Engine.Labels.Single());
		Tap("Replay");
		Assert.Equal(6, Application.loadedLevel);
		Load(8);
		Tap("Replay");
		Assert.Equal(8, Application.loadedLevel);
		Tap("Next");
		// Next on the lose screen opens the level select and records that a level was played, both
		// in PlayerPrefs and in AppController.
		Assert.Equal((3, 1, 1), (Application.loadedLevel, PlayerPrefs.GetInt("isPlayed"), AppController.isPlayed));
		Load(7);
		Tap("Home");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void GameplayMusicStartsOnceLoopsAcrossScenesAndTheMenuStopsIt()
	{
		Start(0);
		Load(4);
		var music = Find("GamePlayM").GetComponent<AudioSource>();
		Assert.True(music.loop);
		Load(8);
		Load(4);
		// Reloading a level does not start the music again, and the music's object survives the
		// loads.
		Assert.Equal(1, Count("Play GamePlayMusic"));
		Assert.True((bool)music.gameObject);
		Load(1);
		// The menu removes the music object by the next frame and clears AudioBegin.
		Engine.Frame();
		Assert.False((bool)music.gameObject);
		Assert.False(SoundInit.AudioBegin);
	}

	[Fact]
	public void EachSceneSendsItsScreenView()
	{
		Start(0);
		foreach (var level in new[] { 1, 4, 5, 6, 7, 8 })
			Load(level);
		Assert.Equal(new[] { "MainMenu", "Spa", "Room", "Beach", "Win", "Lose" }.Select(name => $"Android generateGAScreenView({name})"), Engine.Log.Where(line => line.Contains("ScreenView")));
	}

	[Fact]
	public void AdsFlagAtStartTheTimeAdAt90SecondsAndTheMainMenuAdBackAtTheMenu()
	{
		// Start leaves chartBoost as it finds it, so the test clears it first.
		AppController.chartBoost = false;
		Start(4);
		Assert.True(AppController.chartBoost);
		// The Time ad shows once, between 89 and 91 seconds.
		Wait(89);
		Assert.DoesNotContain("Chartboost show Time", Engine.Log);
		Wait(2);
		Assert.Equal(1, Count("Chartboost show Time"));
		Tap("Home");
		// Home shows the menu's ad and clears the flag that asked for it.
		Assert.Contains("Chartboost show MainMenu", Engine.Log);
		Assert.False(AppController.chartBoostMainMenu);
	}
}
