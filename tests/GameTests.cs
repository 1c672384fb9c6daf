/*
 * Drives the game through Program.Start, typed commands passed to Program.Run and scene loads by
 * Program.Load, then checks scene objects, PlayerPrefs values and the captured console output. The
 * constructor points PLAYERPREFS_FILE at a fresh temp file, redirects Console and resets Engine
 * before any test body runs, and Dispose deletes that file. Saved values must be written before
 * Program.Start to be present at startup. Restart resets Engine but keeps the same file, so
 * progress carries over to the next start.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, on a PlayerPrefs file of its own, and plays it
/// with the example's typed commands.
/// </summary>
public class GameTests : IDisposable {
	/// <summary>
	/// Path.GetTempFileName creates an empty file and returns its path; xUnit builds a new instance
	/// per test, so each test gets its own file.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();
	/// <summary>
	/// Collects everything written to Console from the constructor on; Count searches this text.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		// Set before the test touches PlayerPrefs, so its reads and writes go to this test's file.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Console.SetOut(output);
		Engine.Reset();
	}

	/// <summary>
	/// File.Delete does not throw if the file is already gone.
	/// </summary>
	public void Dispose() {
		File.Delete(prefs);
	}

	/// <summary>
	/// PlayerPrefs are written before Program.Start, so Start(("totalScore", 5000)) gives the game
	/// that total from its first frame.
	/// </summary>
	static void Start(params (string key, int value)[] saved) {
		foreach (var (key, value) in saved) {
			PlayerPrefs.SetInt(key, value);
		}
		Program.Start();
	}

	/// <summary>
	/// The next start of the program, on the same saved progress.
	/// </summary>
	static void Restart() {
		// Only Engine is reset; the prefs file and its values stay.
		Engine.Reset();
		Program.Start();
	}

	/// <summary>
	/// Commands run in the given order, one Program.Run each, e.g. "hold D", "wait 0.5", "release
	/// D".
	/// </summary>
	static void Run(params string[] commands) {
		foreach (string command in commands) {
			Program.Run(command);
		}
	}

	/// <summary>
	/// Level(3) starts the game, then loads the scene named "level3".
	/// </summary>
	static void Level(int number) {
		Start();
		Program.Load("level" + number);
	}

	/// <summary>
	/// True exactly when GameObject.Find returns an object for the path.
	/// </summary>
	static bool Shown(string path) {
		return GameObject.Find(path) != null;
	}

	/// <summary>
	/// Only the x scale is read; a highlighted option is expected at 1.3 and the others at 1.
	/// </summary>
	static float Scale(string path) {
		return GameObject.Find(path).transform.localScale.x;
	}

	/// <summary>
	/// Builds "parent/name", e.g. "level19/button"; it throws if nothing is selected.
	/// </summary>
	static string Selected() {
		return Engine.selected.transform.parent.gameObject.name + "/" + Engine.selected.gameObject.name;
	}

	static Rigidbody2D Body(string name) {
		return GameObject.Find(name).GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// Regex.Escape keeps the brackets in "[audio] click plays" literal, so they do not form a
	/// character class.
	/// </summary>
	int Count(string text) {
		return Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
	}

	[Fact]
	public void SoundToggleIsSavedAndRestoredOnTheNextStart() {
		Start();
		Run("click soundOnOff");
		Assert.Equal(0, PlayerPrefs.GetInt("soundOnOff"));
		Assert.Equal(0f, AudioListener.volume);

		// The toggle and the volume after this point must come from the saved 0.
		Restart();
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(GameObject.Find("Canvas/soundOnOff").GetComponent<Toggle>().isOn);
	}

	[Fact]
	public void MainMenuOpensEachPageAndReturnsWithTheClickSound() {
		Start();
		Run("Return");
		Assert.True(Shown("Canvas/chapterSelect"));
		Assert.False(Shown("Canvas/play"));
		Assert.Equal("chapterSelect/chapterOne", Selected());
		Run("D", "Return");
		Assert.True(Shown("Canvas/levelSelectChapter2"));
		Assert.Equal("level19/button", Selected());
		Run("Escape");
		Assert.True(Shown("Canvas/play"));
		Assert.False(Shown("Canvas/levelSelectChapter2"));
		Run("S", "Return");
		Assert.True(Shown("Canvas/bikeSelectMenu"));
		Run("click back");
		Assert.True(Shown("Canvas/play"));
		Assert.False(Shown("Canvas/bikeSelectMenu"));
		// Counts every click sound since Start, across all the pages above.
		Assert.Equal(11, Count("[audio] click plays"));
		Assert.Equal("Canvas/play", Selected());
		Run("S", "Return");
		Assert.Equal("Panel/bikeone", Selected());
	}

	[Fact]
	public void QuitDialogMovesItsHighlightAndGoesBackOrQuits() {
		Start();
		Run("Escape");
		Assert.True(Shown("Canvas/QuitUI"));
		// The third argument compares to 3 decimal places.
		Assert.Equal(1.3f, Scale("QuitUI/No"), 3);
		Run("D");
		Assert.Equal(1.3f, Scale("QuitUI/Yes"), 3);
		Assert.Equal(1f, Scale("QuitUI/No"), 3);
		// LeftArrow returns the highlight to No, so Escape closes the dialog without quitting.
		Run("LeftArrow", "Escape");
		Assert.False(Shown("Canvas/QuitUI"));
		Assert.False(Engine.quit);

		// RightArrow moves to Yes and Space presses it.
		Run("Escape", "RightArrow", "Space");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BikeSelectKeepsAnUnlockedChoiceAndShowsItOnTheNextVisit() {
		// 5000 is enough for bike two but not bike three.
		Start(("totalScore", 5000));
		Run("click bikeSelect");
		Assert.False(Shown("Panel/biketwo/lock"));
		Assert.True(Shown("Panel/bikethree/lock"));
		// Clicking the locked bikethree leaves the choice at 2.
		Run("click biketwo", "click bikethree");
		Assert.Equal(2, PlayerPrefs.GetInt("selectedBike"));

		Restart();
		Run("click bikeSelect");
		Assert.True(Shown("Panel/biketwo/selected"));
		Assert.False(Shown("Panel/bikeone/selected"));
		Assert.False(Shown("Panel/bikethree/selected"));
	}

	[Fact]
	public void BikesUnlockExactlyAtTheirPoints() {
		// One point short of 5000, so the click on biketwo changes nothing and selectedBike stays
		// 1.
		Start(("totalScore", 4999));
		Run("click bikeSelect", "click biketwo");
		Assert.True(Shown("Panel/biketwo/lock"));
		Assert.Equal(1, PlayerPrefs.GetInt("selectedBike"));

		// Written straight to prefs so the next start reads 8000.
		PlayerPrefs.SetInt("totalScore", 8000);
		Restart();
		Run("click bikeSelect", "click bikethree");
		Assert.False(Shown("Panel/bikethree/lock"));
		Assert.Equal(3, PlayerPrefs.GetInt("selectedBike"));
	}

	[Fact]
	public void LevelGridOpensFromSavedLevelsAndMovesWithinItsEnds() {
		// Levels 1 and 2 done open level 3 but not level 4.
		Start(("level1", 1), ("level2", 1));
		Run("click play", "click chapterOne");
		Assert.False(Shown("level3/lock"));
		Assert.True(Shown("level4/lock"));
		Run("A");
		Assert.Equal("level1/button", Selected());
		// Two steps right from level1 reach level3; the locked level 4 does not stop movement.
		Run("D", "RightArrow");
		Assert.Equal("level3/button", Selected());
		Run("S");
		// S from the grid goes to the back button.
		Assert.Equal("Canvas/back", Selected());
		Run("W");
		Assert.Equal("level3/button", Selected());
		// The back button's up link points at the button it was reached from.
		Assert.Same(Engine.selected, GameObject.Find("Canvas/back").GetComponent<Button>().navigation.selectOnUp);
		// From level3, 16 steps would reach 19, but the grid ends at level18.
		for (int i = 0; i < 16; i++) {
			Run("D");
		}
		Assert.Equal("level18/button", Selected());

		// A locked level leaves the main menu loaded.
		Run("click level4/button");
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Run("click level3/button");
		Assert.Equal("level3", Application.loadedLevelName);
	}

	[Fact]
	public void ChapterTwoOpensEachLevelFromThePreviousLevelsKey() {
		// Chapter two opens level19 from the level18 key alone.
		Start(("level18", 1));
		Run("click play", "click chapterTwo");
		Assert.False(Shown("level19/lock"));
		Assert.True(Shown("level20/lock"));
		Run("click level20/button");
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Run("click level19/button");
		Assert.Equal("level19", Application.loadedLevelName);
	}

	[Fact]
	public void TotalPointsShowTheSavedTotal() {
		Start(("totalScore", 1234));
		Run("click bikeSelect");
		// A fixed prefix followed by the saved total.
		Assert.Equal("当前最高分:1234", GameObject.Find("Canvas/totalpoints").GetComponent<Text>().text);
	}

	[Fact]
	public void SavedScoreKeepsTheLevelsBestAndAddsItToTheTotal() {
		// No earlier best for level 3, so 300 becomes both the level's best and the total.
		Level(3);
		ScoreKeeperScript keeper = new GameObject("keeper").AddComponent<ScoreKeeperScript>();
		keeper.saveScore(300);
		Assert.Equal(300, PlayerPrefs.GetInt("scorelevel3"));
		Assert.Equal(300, PlayerPrefs.GetInt("totalScore"));
	}

	[Fact]
	public void ALowerScoreChangesNothingAndAHigherOneAddsOnlyTheGain() {
		PlayerPrefs.SetInt("totalScore", 1000);
		PlayerPrefs.SetInt("scorelevel3", 300);
		Level(3);
		ScoreKeeperScript keeper = new GameObject("keeper").AddComponent<ScoreKeeperScript>();
		// An equal score is not higher and changes nothing; then 500 adds only the gain 500 − 300
		// = 200, so 1000 becomes 1200.
		keeper.saveScore(300);
		Assert.Equal(1000, PlayerPrefs.GetInt("totalScore"));
		keeper.saveScore(500);
		Assert.Equal(500, PlayerPrefs.GetInt("scorelevel3"));
		Assert.Equal(1200, PlayerPrefs.GetInt("totalScore"));
	}

	[Fact]
	public void KeysRideTheBikeAndStartTheBackground() {
		Level(1);
		Rigidbody2D bike = Body("bike");
		Run("hold D", "wait 0.5", "release D");
		float speed = bike.velocity.x;
		Assert.True(speed > 0);
		Assert.True(GameObject.Find("bike").GetComponent<BikeController>().startBgScroll);
		Run("hold LeftArrow", "wait 0.5", "release LeftArrow");
		// Braking must slow the bike to at most 90% of its speed without stopping it.
		Assert.InRange(bike.velocity.x, 0.01f, speed * 0.9f);
		Run("hold W", "wait 0.5", "release W");
		float spin = bike.angularVelocity;
		Assert.True(spin > 0);
		Run("hold DownArrow", "wait 0.5", "release DownArrow");
		Assert.True(bike.angularVelocity < spin);
	}

	[Fact]
	public void OnScreenButtonsRideTheBikeWhileTouched() {
		Level(1);
		Rigidbody2D bike = Body("bike");
		// Three seconds let the ready-go start finish before touching.
		Run("wait 3", "touch accelerate", "wait 0.5", "untouch accelerate");
		float speed = bike.velocity.x;
		Assert.True(speed > 0);
		Run("wait 0.5");
		// Exact equality: speed is unchanged once the button is released.
		Assert.Equal(speed, bike.velocity.x);
		Run("touch brake", "wait 0.5", "untouch brake");
		Assert.True(bike.velocity.x < speed);
		Run("touch leanBack", "wait 0.5", "untouch leanBack");
		float spin = bike.angularVelocity;
		Assert.True(spin > 0);
		Run("touch leanForward", "wait 0.5", "untouch leanForward");
		Assert.True(bike.angularVelocity < spin);
	}

	[Fact]
	public void PausePageMovesItsHighlightAndPicksEachOption() {
		Level(1);
		Run("Escape");
		Assert.True(Shown("Canvas/pausebackground"));
		Assert.Equal(1.3f, Scale("pausebackground/Background"), 3);
		Run("D");
		Assert.Equal(1.3f, Scale("Canvas/repeat"), 3);
		Assert.Equal(1f, Scale("pausebackground/Background"), 3);
		Run("D");
		Assert.Equal(1.3f, Scale("Canvas/mainmenu"), 3);
		// From mainmenu, RightArrow wraps to the resume option, and Space closes the page.
		Run("RightArrow", "Space");
		Assert.False(Shown("Canvas/pausebackground"));
		Assert.Equal(UIController.UIPage.Game, UIController.instance.current_UI);

		// D from resume picks repeat, which loads level1 a second time; LeftArrow from resume
		// wraps to mainmenu.
		Run("Escape", "D", "Space");
		Assert.Equal(2, Count("[scene] level1 loaded"));
		Run("Escape", "LeftArrow", "Space");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void PassAndGameOverPagesMoveTheirHighlightAndPick() {
		Level(1);
		// The page is set directly instead of being reached by play.
		UIController.instance.current_UI = UIController.UIPage.Pass;
		Run("D");
		Assert.Equal(1.3f, Scale("Canvas/repeat"), 3);
		Assert.Equal(1f, Scale("Canvas/next"), 3);
		// A returns the highlight to next, so Space loads level2.
		Run("A", "Space");
		Assert.Equal("level2", Application.loadedLevelName);

		UIController.instance.current_UI = UIController.UIPage.GameOver;
		// On the game-over page, A is expected to land on mainmenu.
		Run("A");
		Assert.Equal(1.3f, Scale("Canvas/mainmenu"), 3);
		Run("Space");
		Assert.Equal("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelPlaysReadyGoThenShowsTheHudAndLoopsTheMusic() {
		Level(1);
		Assert.Equal(1, Count("[audio] readygo plays"));
		// At 2.9 seconds the HUD is still hidden; the 0.1 below brings the total to 3.
		Run("wait 2.9");
		Assert.False(Shown("Canvas/HUD"));
		Assert.False(Shown("Canvas/pauseresume/Checkmark"));
		Run("wait 0.1");
		Assert.True(Shown("Canvas/HUD"));
		Assert.True(Shown("Canvas/pauseresume/Checkmark"));
		Assert.Equal(1, Count("[audio] music loops"));
	}

	[Fact]
	public void ButtonSoundsPlayTheLoseSound() {
		Start();
		GameObject.Find("ButtonSounds").SendMessage("LoseSoundPlay");
		Assert.Equal(1, Count("[audio] lose plays"));
	}

	[Fact]
	public void BackgroundsScrollByTimeAndOnceTheBikeRides() {
		Level(1);
		Run("wait 1");
		// Far background offset is 0.2 plus 0.5 per second of game time, less one fixed step.
		Assert.Equal(0.2f + (Time.time - Time.fixedDeltaTime) * 0.5f, GameObject.Find("farBackground").GetComponent<Renderer>().material.mainTextureOffset.x, 3);
		Material near = GameObject.Find("background").GetComponent<Renderer>().material;
		Assert.Equal(0f, near.mainTextureOffset.x);
		// The near background stays at 0 until the bike rides.
		Run("hold D", "wait 0.5");
		float offset = near.mainTextureOffset.x;
		Assert.True(offset > 0);
		Run("wait 0.5");
		Assert.True(near.mainTextureOffset.x > offset);
		// After more seconds of holding D, the offset still rises.
		Run("wait 4");
		offset = near.mainTextureOffset.x;
		Run("wait 1");
		Assert.True(near.mainTextureOffset.x > offset);
	}

	[Fact]
	public void TntPushesNearerBoxesHarderAndLeavesFarOnesAlone() {
		Level(1);
		float near = Body("box200").velocity.x, far = Body("box600").velocity.x;
		// The nearer box moves faster, both move right, and box1500 stays still.
		Assert.True(near > far && far > 0);
		Assert.Equal(0f, Body("box1500").velocity.x);
	}

	[Fact]
	public void LevelsFromThePayLevelAskForPaymentWhileUnpaid() {
		Level(4);
		// Level 4 asks nothing; loading level5 asks once and reports an unpaid result.
		Assert.Equal(0, Count("[activity] startLevelPay"));
		Program.Load("level5");
		Assert.Equal(1, Count("[activity] startLevelPay"));
		Assert.Equal(1, Count("OnPayComplete:false"));
		PayManager.Instance.RecordMaxLevel(7);
		// RecordMaxLevel hands the level to the activity as the string "7".
		Assert.Equal("7", new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").maxLevel);
	}

	[Fact]
	public void PaymentIsAskedOnceWhileWaitingAndNeverOncePaid() {
		Level(4);
		PayManager manager = PayManager.Instance;
		// Loaded by LoadLevel and one Frame rather than Program.Load.
		Application.LoadLevel("level5");
		Engine.Frame();
		// A second request while the first one waits does not ask again.
		manager.StartLevelPay(6);
		Assert.Equal(1, Count("[activity] startLevelPay"));
		Run("wait 0");
		// Reporting "true" marks the manager paid, so level6 asks nothing and the same instance
		// survives the load.
		GameObject.Find("PayManager").SendMessage("OnPayComplete", "true");
		Program.Load("level6");
		Assert.Same(manager, PayManager.Instance);
		Assert.True(manager.IsPaid);
		Assert.Equal(1, Count("[activity] startLevelPay"));
	}
}
