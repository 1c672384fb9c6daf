// Stand-in for the Unity engine: vectors, time, keys, logging, saved preferences, the
// application and its scenes, sound, rendering and 2D physics. Nothing is drawn or heard: a clip
// that starts is written to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y); }
		}

		public Vector2 normalized {
			get { return magnitude > 0 ? this * (1 / magnitude) : this; }
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) {
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static Vector2 operator *(Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0})", x, y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one {
			get { return new Vector3(1, 1, 1); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Color {
		public float r, g, b;
		public static readonly Color white = new Color { r = 1, g = 1, b = 1 };
		public static readonly Color cyan = new Color { g = 1, b = 1 };
	}

	public static class Time {
		/// <summary>
		/// Every frame is one fixed step long; 1/64 of a second keeps the time exact.
		/// </summary>
		public const float fixedDeltaTime = 1f / 64;

		public static float time { get; internal set; }

		public static float smoothDeltaTime {
			get { return fixedDeltaTime; }
		}
	}

	public enum KeyCode {
		Return = 13, Escape = 27, Space = 32, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5,
		A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		Menu = 319, JoystickButton0 = 330
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return Engine.down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return Engine.up.Contains(key);
		}

		/// <summary>
		/// "Horizontal": -1 while A or left is held, 1 while D or right is held.
		/// </summary>
		public static float GetAxis(string axisName) {
			float axis = 0;
			if (Engine.held.Contains(KeyCode.A) || Engine.held.Contains(KeyCode.LeftArrow)) {
				axis -= 1;
			}
			if (Engine.held.Contains(KeyCode.D) || Engine.held.Contains(KeyCode.RightArrow)) {
				axis += 1;
			}
			return axis;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Saved integers, kept as "key=value" lines in the file that PLAYERPREFS_FILE names
	/// (PlayerPrefs.txt in the working folder by default).
	/// </summary>
	public static class PlayerPrefs {
		static string FilePath {
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
		}

		static Dictionary<string, int> Read() {
			Dictionary<string, int> saved = new Dictionary<string, int>();
			if (File.Exists(FilePath)) {
				foreach (string line in File.ReadAllLines(FilePath)) {
					int equals = line.LastIndexOf('=');
					saved[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1));
				}
			}
			return saved;
		}

		public static bool HasKey(string key) {
			return Read().ContainsKey(key);
		}

		public static int GetInt(string key) {
			Read().TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> saved = Read();
			saved[key] = value;
			File.WriteAllLines(FilePath, saved.Select(entry => entry.Key + "=" + entry.Value));
		}
	}

	public static class Application {
		public static string loadedLevelName {
			get { return Engine.loaded; }
		}

		/// <summary>
		/// The scene is loaded at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Engine.loading = name;
		}

		public static void Quit() {
			Debug.Log("[app] quit");
			Engine.quit = true;
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;

		public void Play() {
			Debug.Log("[audio] " + (clip == null ? "nothing" : clip.name) + (loop ? " loops" : " plays"));
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	/// <summary>
	/// Only the main texture's offset is kept.
	/// </summary>
	public class Material {
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string name, Vector2 offset) {
			mainTextureOffset = offset;
		}
	}

	public class Renderer : Component {
		public readonly Material material = new Material();
	}

	/// <summary>
	/// A body of mass 1: a force or torque changes the velocity by that much per second, over one
	/// fixed step. Nothing collides.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;

		public void AddForce(Vector2 force) {
			velocity += force * Time.fixedDeltaTime;
		}

		public void AddTorque(float torque) {
			angularVelocity += torque * Time.fixedDeltaTime;
		}
	}

	public class Collider2D : Component {
	}

	public static class Physics2D {
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) {
			return Engine.components.OfType<Collider2D>()
				.Where(collider => collider.gameObject.activeInHierarchy && ((Vector2)collider.transform.position - point).magnitude <= radius)
				.ToArray();
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static Scene GetActiveScene() {
			return new Scene { name = Application.loadedLevelName };
		}
	}
}
