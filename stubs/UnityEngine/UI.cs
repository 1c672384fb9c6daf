// Stand-in for the Unity engine's UI, event system and events: buttons, toggles, texts, images,
// scroll views, navigation between them and the pointer handlers.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour {
	}

	public class PointerEventData {
	}

	public interface IPointerDownHandler {
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerExitHandler {
		void OnPointerExit(PointerEventData eventData);
	}
}

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent {
		UnityAction calls;

		public void AddListener(UnityAction call) {
			calls += call;
		}

		public void Invoke() {
			calls?.Invoke();
		}
	}

	public class UnityEvent<T0> {
		UnityAction<T0> calls;

		public void AddListener(UnityAction<T0> call) {
			calls += call;
		}

		public void Invoke(T0 arg0) {
			calls?.Invoke(arg0);
		}
	}
}

namespace UnityEngine.UI {
	/// <summary>
	/// Where the arrows lead from a selectable; an unset direction leads nowhere.
	/// </summary>
	public struct Navigation {
		public Selectable selectOnUp, selectOnDown, selectOnLeft, selectOnRight;
	}

	public class Selectable : UIBehaviour {
		public Navigation navigation;

		/// <summary>
		/// A selectable on an inactive object cannot take selection.
		/// </summary>
		public void Select() {
			if (gameObject.activeInHierarchy) {
				Engine.selected = this;
			}
		}

		internal virtual void Press() {
		}
	}

	public class Button : Selectable {
		public readonly UnityEvent onClick = new UnityEvent();

		internal override void Press() {
			onClick.Invoke();
		}
	}

	public class Toggle : Selectable {
		public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		bool on = true;

		/// <summary>
		/// A change calls onValueChanged.
		/// </summary>
		public bool isOn {
			get { return on; }
			set {
				if (on != value) {
					on = value;
					onValueChanged.Invoke(value);
				}
			}
		}

		internal override void Press() {
			isOn = !isOn;
		}
	}

	public class Text : UIBehaviour {
		public string text;
	}

	public class Image : UIBehaviour {
		public Color color;
	}

	public class ScrollRect : UIBehaviour {
		public Vector2 velocity;
	}
}
