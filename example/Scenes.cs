using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, wired as the scripts' fields and lookups say. Art and sound are blank
/// placeholders.
/// </summary>
public static class Scenes {

	public static void Register () {
		Engine.Register ("mainmenu", MainMenu);
		for (int i = 1; i <= 29; i++) {
			// Each lambda needs its own copy, because a for loop has one shared variable.
			// Capturing i directly would make every level scene see 30, its value after the loop.
			int level = i;
			Engine.Register ("level" + level, () => Level (level));
		}
	}

	static void MainMenu () {
		PayManagerBuilder ();
		AudioClip click = new AudioClip ("click");
		GameObject canvas = new GameObject ("Canvas");
		GameObject menuObject = new GameObject ("MainMenu");
		MainMenuScript menu = menuObject.AddComponent<MainMenuScript> ();
		menuObject.AddComponent<UISelect> ();
		menuObject.AddComponent<AudioSource> ().clip = click;
		ButtonSounds sounds = new GameObject ("ButtonSounds").AddComponent<ButtonSounds> ();
		sounds.gameObject.AddComponent<AudioSource> ();
		sounds.buttonSounds = click;
		sounds.LoseSound = new AudioClip ("lose");

		menu.title = Make ("title", canvas);
		Toggle sound = Make ("soundOnOff", canvas).AddComponent<Toggle> ();
		// The toggle's new value is ignored; every change of the toggle calls soundOnOffAction.
		sound.onValueChanged.AddListener (on => menu.soundOnOffAction ());
		menu.soundOnOff = sound.gameObject;
		menu.soundOnOffToggle = sound;
		Button play = MakeButton ("play", canvas, menu.playAction);
		menu.play = play.gameObject;
		Button bikeSelect = MakeButton ("bikeSelect", canvas, menu.bikeSelectAction);
		menu.bikeSelect = bikeSelect.gameObject;
		// Moving down goes play, then bikeSelect, then the sound toggle, and moving up goes back
		// the same way.
		Column (play, bikeSelect, sound);
		Button back = MakeButton ("back", canvas, menu.goToMainMenu);
		menu.back = back.gameObject;
		Text points = Make ("totalpoints", canvas).AddComponent<Text> ();
		menu.totalPoints = points.gameObject;
		menu.TotalPointsText = points;
		menu.scoreKeeper = points.gameObject.AddComponent<ScoreKeeperScript> ();
		menu.quit = MakeButton ("quit", canvas, menu.QuitUIShow).gameObject;
		menu.QuitUI = Make ("QuitUI", canvas);
		Button yes = MakeButton ("Yes", menu.QuitUI, menu.QuitGame);
		Button no = MakeButton ("No", menu.QuitUI, menu.BackGame);
		// The highlight wraps between the two, so the selection does too.
		Row (null, yes, no, yes);
		menu.quit_uiObj = new GameObject[] { yes.gameObject, no.gameObject };

		menu.bikeSelectMenu = Make ("bikeSelectMenu", canvas);
		BikeSelectMenuScript bikes = menu.bikeSelectMenu.AddComponent<BikeSelectMenuScript> ();
		menu.bikeSelectMenu.AddComponent<ScrollRect> ();
		// The bike buttons sit two levels below bikeSelectMenu, in Panel under Panel_parent. The
		// cast works because every stub GameObject carries a RectTransform.
		GameObject bikePanel = Make ("Panel", Make ("Panel_parent", menu.bikeSelectMenu));
		bikes.bikeSelectionPanel = (RectTransform)bikePanel.transform;
		bikes.scoreKeeper = menu.scoreKeeper;
		Button bikeone = MakeButton ("bikeone", bikePanel, bikes.selectBike1);
		Button biketwo = MakeButton ("biketwo", bikePanel, bikes.selectBike2);
		Button bikethree = MakeButton ("bikethree", bikePanel, bikes.selectBike3);
		// Moving down from any bike button selects back, and left and right step between the three
		// bikes. Back's own navigation is left unset here.
		Row (back, bikeone, biketwo, bikethree);
		menu.bikeone = bikeone.gameObject;
		bikes.bike1Selected = Make ("selected", bikeone.gameObject);
		bikes.bike2Selected = Make ("selected", biketwo.gameObject);
		bikes.bike3Selected = Make ("selected", bikethree.gameObject);
		bikes.bike2lock = Make ("lock", biketwo.gameObject);
		bikes.bike3lock = Make ("lock", bikethree.gameObject);
		bikes.bike2points = Make ("points", biketwo.gameObject);
		bikes.bike3points = Make ("points", bikethree.gameObject);
		// Only bike one shows its "selected" marker when the menu opens.
		bikes.bike2Selected.SetActive (false);
		bikes.bike3Selected.SetActive (false);

		menu.chapterSelect = Make ("chapterSelect", canvas);
		Button chapterOne = MakeButton ("chapterOne", menu.chapterSelect, () => menu.chapterSelectAction (1));
		Button chapterTwo = MakeButton ("chapterTwo", menu.chapterSelect, () => menu.chapterSelectAction (2));
		Row (back, chapterOne, chapterTwo);
		menu.chapterOne = chapterOne.gameObject;
		menu.chapterTwo = chapterTwo.gameObject;

		// Chapter 1 makes items level1 to level18 with 18 locks: levels 2 to 18 plus lock19.
		// Chapter 2 makes items level19 to level29 with 11 locks, one per level.
		LevelSelectMenu chapter1 = Chapter (canvas, 1, 1, 18, back);
		LevelSelectMenu chapter2 = Chapter (canvas, 2, 19, 29, back);
		// Both grids get the same pair: panel_1 is chapter 1's level panel and panel_2 is chapter
		// 2's.
		chapter1.panel_1 = chapter2.panel_1 = chapter1.levelSelectPanel.gameObject;
		chapter1.panel_2 = chapter2.panel_2 = chapter2.levelSelectPanel.gameObject;
		menu.levelSelectChapter1 = chapter1.gameObject;
		menu.levelSelectChapter2 = chapter2.gameObject;
		// Transform.Find also searches hidden children, so these lookups work before the grids are
		// ever shown.
		menu.level_1_1 = chapter1.levelSelectPanel.Find ("level1/button").gameObject;
		menu.level_2_1 = chapter2.levelSelectPanel.Find ("level19/button").gameObject;

		// These start hidden. Awake runs after the build only for active objects, so their scripts
		// wake only when something first shows them.
		foreach (GameObject hidden in new[] { back.gameObject, points.gameObject, menu.bikeSelectMenu, menu.chapterSelect, chapter1.gameObject, chapter2.gameObject }) {
			hidden.SetActive (false);
		}
		play.Select ();
	}

	/// <summary>
	/// One level grid: a Panel of level items, each with a child "button", and one lock for
	/// each saved key its code counts.
	/// </summary>
	static LevelSelectMenu Chapter (GameObject canvas, int chapter, int first, int last, Button back) {
		GameObject grid = Make ("levelSelectChapter" + chapter, canvas);
		LevelSelectMenu levels = grid.AddComponent<LevelSelectMenu> ();
		levels.myChapter = chapter;
		levels.back = back.gameObject;
		// One ScrollRect fills both fields.
		levels.scr1 = levels.scr2 = grid.AddComponent<ScrollRect> ();
		GameObject panel = Make ("Panel", grid);
		levels.levelSelectPanel = (RectTransform)panel.transform;
		List<GameObject> locks = new List<GameObject> ();
		for (int i = first; i <= last; i++) {
			int level = i;
			GameObject item = Make ("level" + level, panel);
			Button button = MakeButton ("button", item, () => levels.selectLevel (level));
			// Only selectOnDown is set, so down from any level button goes to back, and the other
			// directions select nothing.
			button.navigation = new Navigation { selectOnDown = back };
			// Level 1 is always open.
			if (level > 1) {
				locks.Add (Make ("lock", item));
			}
		}
		// Chapter 1 counts the keys level1 to level18, one more than its locked levels: the last
		// stands for the way into level 19.
		if (chapter == 1) {
			// lock19 sits on the grid itself, not on a level item.
			locks.Add (Make ("lock19", grid));
		}
		levels.locks = locks.ToArray ();
		return levels;
	}

	static void Level (int number) {
		PayManagerBuilder ();
		GameObject canvas = new GameObject ("Canvas");
		canvas.AddComponent<UIController> ();
		canvas.AddComponent<UISelect> ();
		GameObject pause = Make ("pausebackground", canvas);
		// Hidden until the ready-go sound has played.
		MakeButton ("Checkmark", Make ("pauseresume", canvas), () => pause.SetActive (true)).gameObject.SetActive (false);
		MakeButton ("Background", pause, () => pause.SetActive (false));
		pause.SetActive (false);
		// LoadLevel only records the name; the engine swaps the scene at the end of the frame.
		// From level 29, "next" asks for level30, which Register never adds, so the engine logs
		// that and keeps the current scene.
		MakeButton ("mainmenu", canvas, () => Application.LoadLevel ("mainmenu"));
		MakeButton ("repeat", canvas, () => Application.LoadLevel ("level" + number));
		MakeButton ("next", canvas, () => Application.LoadLevel ("level" + (number + 1)));
		GameObject hud = Make ("HUD", canvas);
		// Each HUD control is an Image with a ControlButtonScript set to one action. The HUD
		// starts hidden at the end of this block and is handed to soundWork as hudController.
		Control (hud, "leanBack", ControlButtonScript.myAction.leanBack);
		Control (hud, "leanForward", ControlButtonScript.myAction.LeanForward);
		Control (hud, "brake", ControlButtonScript.myAction.Brake);
		Control (hud, "accelerate", ControlButtonScript.myAction.Accelerate);
		hud.SetActive (false);

		soundWork sound = new GameObject ("soundWork").AddComponent<soundWork> ();
		sound.ReadyGo = new AudioClip ("readygo");
		sound.bgGames = new AudioClip ("music");
		sound.hudController = hud;

		GameObject bike = new GameObject ("bike");
		bike.tag = "bikebody";
		bike.AddComponent<Rigidbody2D> ();
		bike.AddComponent<Collider2D> ();
		bike.AddComponent<BikeController> ();
		bike.transform.localPosition = new Vector3 (-3000, 0, 0);
		new GameObject ("background").AddComponent<Renderer> ().gameObject.AddComponent<ExampleClass> ();
		GameObject far = new GameObject ("farBackground");
		far.AddComponent<Renderer> ();
		far.AddComponent<Parallax> ().start = 0.2f;

		new GameObject ("TNT").AddComponent<TNTScript> ();
		// The boxes are named box200, box600 and box1500 and tagged "box", ahead of the bike
		// placed at x = -3000.
		foreach (float x in new[] { 200f, 600f, 1500f }) {
			GameObject box = new GameObject ("box" + x);
			box.tag = "box";
			box.transform.localPosition = new Vector3 (x, 0, 0);
			box.AddComponent<Rigidbody2D> ();
			box.AddComponent<Collider2D> ();
		}
	}

	/// <summary>
	/// Comes first in each scene, so PayManager exists before UISelect asks it for payment.
	/// </summary>
	static void PayManagerBuilder () {
		// Engine.Prefab keeps this object out of the scene's lists. The PayManager added to it is
		// never awoken or updated and survives scene loads.
		GameObject prefab = Engine.Prefab ("PayManager");
		prefab.AddComponent<PayManager> ();
		PayManagerBuilder builder = new GameObject ("PayManagerBuilder").AddComponent<PayManagerBuilder> ();
		// payManagerPrefab is private, so it is set by reflection. If the field were renamed,
		// GetField would give null and this line would throw.
		typeof(PayManagerBuilder).GetField ("payManagerPrefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (builder, prefab);
	}

	static void Control (GameObject hud, string name, ControlButtonScript.myAction action) {
		// AddComponent returns the component, and its gameObject is the same object, so the Image
		// and the script share the named control.
		Make (name, hud).AddComponent<Image> ().gameObject.AddComponent<ControlButtonScript> ().action = action;
	}

	static GameObject Make (string name, GameObject parent) {
		GameObject made = new GameObject (name);
		// The Transform.parent setter appends to the parent's child list, so Make's call order is
		// the child order that GetChild and Status follow.
		made.transform.parent = parent.transform;
		return made;
	}

	static Button MakeButton (string name, GameObject parent, UnityAction onClick) {
		Button button = Make (name, parent).AddComponent<Button> ();
		button.onClick.AddListener (onClick);
		return button;
	}

	static void Column (params Selectable[] column) {
		for (int i = 1; i < column.Length; i++) {
			// Column(a, b, c) links a and b, then b and c, both ways.
			column[i - 1].navigation.selectOnDown = column[i];
			column[i].navigation.selectOnUp = column[i - 1];
		}
	}

	/// <summary>
	/// Every element's selectOnDown is set to below, and a null below clears it. For Row(null, yes,
	/// no, yes): the first yes gets right = no; no gets left = yes and right = yes; the last pass
	/// sets yes.left = no. Moving right from No therefore reaches Yes, and moving left from Yes
	/// reaches No.
	/// </summary>
	static void Row (Selectable below, params Selectable[] row) {
		for (int i = 0; i < row.Length; i++) {
			row[i].navigation.selectOnDown = below;
			if (i > 0) {
				row[i - 1].navigation.selectOnRight = row[i];
				row[i].navigation.selectOnLeft = row[i - 1];
			}
		}
	}
}
