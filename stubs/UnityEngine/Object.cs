// Stand-in for the Unity engine: objects, components, transforms, the script base classes and
// the attributes the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Puts a copy of the original in the scene, its components' field values copied, and runs
		/// its Awake.
		/// </summary>
		public static GameObject Instantiate(GameObject original) {
			// Unity's Instantiate copies the whole hierarchy and keeps the position. This stub
			// makes one object without children and with a fresh transform at the origin, because
			// the transform is not in the components list.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			foreach (Component component in original.components) {
				Component made = copy.Add(component.GetType(), false);
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						field.SetValue(made, field.GetValue(component));
					}
				}
			}
			Engine.AwakeActive();
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject kept = target as GameObject ?? ((Component)target).gameObject;
			kept.kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		/// <summary>
		/// Every object gets a RectTransform here, whereas in Unity a new GameObject has a plain
		/// Transform. Casts to RectTransform that would fail in Unity succeed in this stub.
		/// </summary>
		public readonly Transform transform = new RectTransform();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept, prefab;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Showing an object runs the Awake of its components that have not awoken yet.
		/// </summary>
		public void SetActive(bool value) {
			active = value;
			if (value) {
				Engine.AwakeActive();
			}
		}

		public T AddComponent<T>() where T : Component {
			return (T)Add(typeof(T), true);
		}

		internal Component Add(Type type, bool awake) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Any(required.type.IsInstanceOfType)) {
					Add(required.type, false);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (!prefab) {
				Engine.components.Add(component);
			}
			if (awake) {
				Engine.AwakeActive();
			}
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Finds an active object by name, or by a path such as "Canvas/pauseresume/Checkmark".
		/// </summary>
		public static GameObject Find(string name) {
			string[] path = name.Split('/', 2);
			foreach (GameObject candidate in Engine.objects) {
				if (candidate.name != path[0] || !candidate.activeInHierarchy) {
					continue;
				}
				Transform found = path.Length == 1 ? candidate.transform : candidate.transform.Find(path[1]);
				if (found != null && found.gameObject.activeInHierarchy) {
					return found.gameObject;
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) {
			return Engine.objects.FirstOrDefault(candidate => candidate.tag == tag && candidate.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method of that name, private or not, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			// A component without the method is skipped silently, whereas Unity by default logs an
			// error for a message that nothing receives.
			foreach (Component component in components.ToArray()) {
				Engine.Call(component, methodName, value);
			}
		}
	}

	public class Component : Object {
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			// Only the parents' local positions are added; Unity also applies their rotation and
			// scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>
		/// Finds a child by name or path, shown or hidden.
		/// </summary>
		public Transform Find(string path) {
			Transform found = this;
			foreach (string part in path.Split('/')) {
				found = found.children.FirstOrDefault(child => child.gameObject.name == part);
				if (found == null) {
					return null;
				}
			}
			return found;
		}
	}

	public class RectTransform : Transform {
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;

		public RequireComponent(Type requiredComponent) {
			type = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
