using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: loads the main menu, then reads one command a line until input ends
/// or the game quits, and after each prints the scene, the selected button and what the canvas
/// shows.
/// </summary>
public static class Program {

	public static void Main () {
		Start ();
		Console.WriteLine (Status ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0) {
				continue;
			}
			try {
				Run (line.Trim ());
			} catch (Exception e) {
				Console.WriteLine ("? " + e.Message);
			}
			Console.WriteLine (Status ());
		}
	}

	/// <summary>
	/// Loads the main menu and runs its first frame.
	/// </summary>
	public static void Start () {
		Scenes.Register ();
		Load ("mainmenu");
	}

	/// <summary>
	/// Loads the scene at the end of one frame and runs its first frame.
	/// </summary>
	public static void Load (string scene) {
		Application.LoadLevel (scene);
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>
	/// A key name (down one frame, up the next), "hold KEY", "release KEY", "wait SECONDS",
	/// "click NAME", "touch NAME" or "untouch NAME".
	/// </summary>
	public static void Run (string command) {
		string[] words = command.Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1].Trim () : null;
		switch (words[0]) {
		case "hold":
			Engine.Press (Key (argument));
			break;
		case "release":
			Engine.Release (Key (argument));
			break;
		case "wait":
			float end = Time.time + float.Parse (argument, CultureInfo.InvariantCulture);
			while (Time.time < end && !Engine.quit) {
				Engine.Frame ();
			}
			break;
		case "click":
			Engine.Click (Shown (argument));
			break;
		case "touch":
			Shown (argument).GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ());
			break;
		case "untouch":
			Shown (argument).GetComponent<IPointerUpHandler> ().OnPointerUp (new PointerEventData ());
			Shown (argument).GetComponent<IPointerExitHandler> ().OnPointerExit (new PointerEventData ());
			break;
		default:
			Engine.Press (Key (words[0]));
			Engine.Frame ();
			Engine.Release (Key (words[0]));
			break;
		}
		Engine.Frame ();
	}

	public static string Status () {
		Selectable selected = Engine.selected;
		string line = "[" + Application.loadedLevelName + "] selected: "
			+ (selected == null ? "none" : selected.transform.parent.gameObject.name + "/" + selected.gameObject.name);
		GameObject canvas = GameObject.Find ("Canvas");
		if (canvas != null) {
			line += " | shown: " + string.Join (" ", Enumerable.Range (0, canvas.transform.childCount)
				.Select (i => canvas.transform.GetChild (i).gameObject).Where (child => child.activeSelf).Select (child => child.name))
				+ " | highlight: " + Highlighted (canvas.transform).Trim ();
		}
		GameObject bike = GameObject.FindWithTag ("bikebody");
		if (bike != null) {
			Rigidbody2D body = bike.GetComponent<Rigidbody2D> ();
			line += string.Format (CultureInfo.InvariantCulture, " | bike speed {0:0.00} spin {1:0.00}", body.velocity.x, body.angularVelocity);
		}
		return line;
	}

	/// <summary>
	/// The shown option enlarged by the pause, pass, game-over or quit page.
	/// </summary>
	static string Highlighted (Transform parent) {
		string found = "";
		for (int i = 0; i < parent.childCount; i++) {
			Transform child = parent.GetChild (i);
			if (child.gameObject.activeInHierarchy) {
				found += (child.localScale.x > 1 ? child.gameObject.name + " " : "") + Highlighted (child);
			}
		}
		return found;
	}

	static KeyCode Key (string name) {
		return Enum.Parse<KeyCode> (name);
	}

	static GameObject Shown (string name) {
		return GameObject.Find (name) ?? throw new ArgumentException (name + " is not shown");
	}
}
