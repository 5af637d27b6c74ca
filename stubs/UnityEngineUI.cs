// Stand-in for Unity's events, event system, UI and scene management (UnityEngine.Events,
// UnityEngine.EventSystems, UnityEngine.UI, UnityEngine.SceneManagement), not the engine: only the members
// that the game's scripts, the example and the tests use.
using System.Collections.Generic;

namespace UnityEngine.Events {

	/// <summary>
	/// A callback without arguments.
	/// </summary>
	public delegate void UnityAction();

	/// <summary>
	/// Callbacks run in order by Invoke, as a button's onClick.
	/// </summary>
	public class UnityEvent {
		List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) {
			calls.Add(call);
		}

		public void Invoke() {
			foreach (UnityAction call in calls.ToArray()) call();
		}
	}
}

namespace UnityEngine.EventSystems {

	/// <summary>
	/// Data of an event from the event system.
	/// </summary>
	public class BaseEventData {
	}

	/// <summary>
	/// A pointer event, with the pointer's screen position.
	/// </summary>
	public class PointerEventData : BaseEventData {
		public Vector2 position;
	}

	/// <summary>Base of the event handler interfaces.</summary>
	public interface IEventSystemHandler {
	}

	/// <summary>Takes a pointer press.</summary>
	public interface IPointerDownHandler : IEventSystemHandler {
		void OnPointerDown(PointerEventData eventData);
	}

	/// <summary>Takes a pointer release.</summary>
	public interface IPointerUpHandler : IEventSystemHandler {
		void OnPointerUp(PointerEventData eventData);
	}

	/// <summary>Takes a pointer drag.</summary>
	public interface IDragHandler : IEventSystemHandler {
		void OnDrag(PointerEventData eventData);
	}

	/// <summary>Takes the pointer coming over the object.</summary>
	public interface IPointerEnterHandler : IEventSystemHandler {
		void OnPointerEnter(PointerEventData eventData);
	}
}

namespace UnityEngine.UI {
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	/// <summary>
	/// The neighbours a selectable moves to in each direction.
	/// </summary>
	public struct Navigation {
		public Selectable selectOnLeft, selectOnUp, selectOnRight, selectOnDown;
	}

	/// <summary>
	/// A UI element that can be selected; the one selected last is the one shown selected.
	/// </summary>
	public class Selectable : MonoBehaviour, IPointerEnterHandler {
		public Navigation navigation;

		protected virtual void Awake() {
		}

		public virtual void OnSelect(BaseEventData eventData) {
			Engine.selected = this;
		}

		public virtual void OnDeselect(BaseEventData eventData) {
			if (Engine.selected == this) Engine.selected = null;
		}

		public virtual void OnPointerEnter(PointerEventData eventData) {
		}

		public virtual void OnPointerExit(PointerEventData eventData) {
		}
	}

	/// <summary>
	/// A clickable button.
	/// </summary>
	public class Button : Selectable {
		public UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.SceneManagement {

	/// <summary>
	/// A loaded scene.
	/// </summary>
	public struct Scene {
		public string name { get; internal set; }
	}

	/// <summary>
	/// Loads scenes by name at the end of the frame.
	/// </summary>
	public static class SceneManager {
		public static void LoadScene(string sceneName) {
			Engine.pendingScene = sceneName;
		}

		public static Scene GetActiveScene() {
			return new Scene { name = Engine.activeScene };
		}
	}
}
