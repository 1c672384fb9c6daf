// Stand-in for the Unity engine: the player loop that a program drives. It keeps the scene's
// objects, runs the scripts' Awake, Start, FixedUpdate, Update and Invoke by name, feeds the keys,
// moves the event system's selection and loads scenes from builders that the program registers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		// Messages from the Android side, handed to the scripts at the start of the next frame.
		internal static readonly List<Action> messages = new List<Action>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static string loaded = "", loading;
		static bool building;

		public static bool quit { get; internal set; }

		/// <summary>
		/// The event system's one selected button or toggle.
		/// </summary>
		public static Selectable selected { get; internal set; }

		public static void Register(string scene, Action build) {
			scenes[scene] = build;
		}

		/// <summary>
		/// An object kept out of the scene: not found, not updated, not destroyed by a load.
		/// </summary>
		public static GameObject Prefab(string name) {
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			prefab.prefab = true;
			return prefab;
		}

		/// <summary>
		/// The key goes down at the start of the next frame.
		/// </summary>
		public static void Press(KeyCode key) {
			pressed.Add(key);
		}

		public static void Release(KeyCode key) {
			released.Add(key);
		}

		/// <summary>
		/// A touch on a button or toggle.
		/// </summary>
		public static void Click(GameObject target) {
			target.GetComponent<Selectable>().Press();
		}

		/// <summary>
		/// Reads input, runs the scripts, advances the time by one fixed step and then loads the
		/// scene asked for during the frame.
		/// </summary>
		public static void Frame() {
			if (quit) {
				return;
			}
			down.UnionWith(pressed);
			up.UnionWith(released);
			held.UnionWith(pressed);
			held.ExceptWith(released);
			pressed.Clear();
			released.Clear();
			Action[] waiting = messages.ToArray();
			messages.Clear();
			foreach (Action message in waiting) {
				message();
			}
			Navigate();
			Each("FixedUpdate");
			Each("Update");
			foreach (var due in invokes.ToArray()) {
				if (due.time <= Time.time && due.target.gameObject.activeInHierarchy) {
					invokes.Remove(due);
					Call(due.target, due.method);
				}
			}
			Time.time += Time.fixedDeltaTime;
			if (loading != null) {
				Load();
			}
			down.Clear();
			up.Clear();
		}

		/// <summary>
		/// Starts again from nothing: every object goes, kept ones too, and time, keys, selection
		/// and the Android side are new.
		/// </summary>
		public static void Reset() {
			Unload(true);
			invokes.Clear();
			messages.Clear();
			held.Clear();
			pressed.Clear();
			released.Clear();
			Time.time = 0;
			loaded = "";
			loading = null;
			quit = false;
			selected = null;
			AudioListener.volume = 1;
			AndroidJavaObject.activity = new AndroidJavaObject();
		}

		static void Load() {
			string scene = loading;
			loading = null;
			if (!scenes.TryGetValue(scene, out Action build)) {
				Debug.Log("[scene] " + scene + " does not exist");
				return;
			}
			Unload(false);
			invokes.RemoveAll(due => due.target == null);
			loaded = scene;
			building = true;
			build();
			building = false;
			Debug.Log("[scene] " + scene + " loaded");
			AwakeActive();
		}

		static void Unload(bool all) {
			foreach (GameObject gone in objects.Where(candidate => all || !candidate.kept).ToArray()) {
				gone.destroyed = true;
				objects.Remove(gone);
				foreach (Component component in gone.components) {
					component.destroyed = true;
					components.Remove(component);
				}
			}
		}

		/// <summary>
		/// Runs Awake, in the order the components were added, for each active one that has not
		/// awoken; nothing while a scene is being built.
		/// </summary>
		internal static void AwakeActive() {
			if (building) {
				return;
			}
			foreach (Component component in components.ToArray()) {
				if (!component.awoken && component != null && component.gameObject.activeInHierarchy) {
					component.awoken = true;
					Call(component, "Awake");
				}
			}
		}

		static void Each(string method) {
			foreach (Component component in components.ToArray()) {
				if (component.awoken && component != null && component.gameObject.activeInHierarchy) {
					if (!component.started) {
						component.started = true;
						Call(component, "Start");
					}
					Call(component, method);
				}
			}
		}

		/// <summary>
		/// Submit keys click the selected button or flip the selected toggle; arrows and W/A/S/D
		/// move the selection along its navigation where that is set.
		/// </summary>
		static void Navigate() {
			if (selected == null || !selected.gameObject.activeInHierarchy) {
				return;
			}
			if (down.Contains(KeyCode.Return) || down.Contains(KeyCode.Space) || down.Contains(KeyCode.JoystickButton0)) {
				selected.Press();
				return;
			}
			Navigation navigation = selected.navigation;
			Selectable next = Down(KeyCode.UpArrow, KeyCode.W) ? navigation.selectOnUp
				: Down(KeyCode.DownArrow, KeyCode.S) ? navigation.selectOnDown
				: Down(KeyCode.LeftArrow, KeyCode.A) ? navigation.selectOnLeft
				: Down(KeyCode.RightArrow, KeyCode.D) ? navigation.selectOnRight : null;
			if (next != null) {
				next.Select();
			}
		}

		static bool Down(KeyCode arrow, KeyCode letter) {
			return down.Contains(arrow) || down.Contains(letter);
		}

		/// <summary>
		/// Calls a method by name, private or not; as in the engine, an exception in a script is
		/// logged and the frame goes on.
		/// </summary>
		internal static void Call(object target, string method, object value = null) {
			var key = (target.GetType(), method, value != null);
			if (!methods.TryGetValue(key, out MethodInfo found)) {
				found = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(candidate => candidate.Name == method && candidate.GetParameters().Length == (value == null ? 0 : 1));
				methods[key] = found;
			}
			try {
				found?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
			} catch (Exception e) {
				Console.Error.WriteLine(e);
			}
		}
	}
}
