// Stand-in for the game engine's UI (Unity UI, events, the event system and the immediate-mode GUI).
// Controls keep what the game sets; a submit runs a button's onClick.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (var l in listeners.ToArray()) l();
		}
	}

	public class UnityEvent<T0>
	{
		private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }

		public void Invoke(T0 arg0)
		{
			foreach (var l in listeners.ToArray()) l(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}

	public class EventSystem : UIBehaviour
	{
		private GameObject selected;

		public static EventSystem current { get; set; }

		public GameObject currentSelectedGameObject { get { return selected; } }

		public void SetSelectedGameObject(GameObject go)
		{
			selected = go;
		}

		private void OnEnable()
		{
			current = this;
		}

		private void OnDisable()
		{
			if (current == this) current = null;
		}
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
		}
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public interface IEventSystemHandler
	{
	}

	public interface ISubmitHandler : IEventSystemHandler
	{
		void OnSubmit(BaseEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IPointerEnterHandler : IEventSystemHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler : IEventSystemHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static EventFunction<ISubmitHandler> submitHandler { get { return (h, d) => h.OnSubmit(d); } }
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return (h, d) => h.OnPointerClick((PointerEventData)d); } }
		public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get { return (h, d) => h.OnPointerEnter((PointerEventData)d); } }
		public static EventFunction<IPointerExitHandler> pointerExitHandler { get { return (h, d) => h.OnPointerExit((PointerEventData)d); } }

		/// <summary>Sends the event to every enabled handler on the object; true when one took it.</summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			if (target == null || !target.activeInHierarchy) return false;
			bool handled = false;
			foreach (var h in target.GetComponents<T>())
			{
				if (h is Behaviour b && !b.isActiveAndEnabled) continue;
				functor(h, eventData);
				handled = true;
			}
			return handled;
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
		public float eventAlphaThreshold;
	}

	public class RawImage : Graphic
	{
		public Rect uvRect = new Rect(0, 0, 1, 1);
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite { get; set; }
		public Sprite pressedSprite { get; set; }
		public Sprite disabledSprite { get; set; }
	}

	/// <summary>A control that can be selected, hovered and made non-interactable.</summary>
	public class Selectable : UIBehaviour, IPointerEnterHandler, IPointerExitHandler
	{
		public bool interactable = true;
		public SpriteState spriteState;

		/// <summary>True between a pointer enter and a pointer exit.</summary>
		public bool hovered { get; private set; }

		/// <summary>The Image on the control's own object, the one its looks are set on.</summary>
		public Image image
		{
			get { return GetComponent<Image>(); }
		}

		public bool IsInteractable()
		{
			// Only this field is read, whereas in Unity an enclosing CanvasGroup that is not
			// interactable also makes the control non-interactable.
			return interactable;
		}

		public void Select()
		{
			if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
		}

		public void OnPointerEnter(PointerEventData eventData) { hovered = true; }
		public void OnPointerExit(PointerEventData eventData) { hovered = false; }
	}

	public class Button : Selectable, ISubmitHandler, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEngine.Events.UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		private void Press()
		{
			if (!isActiveAndEnabled || !IsInteractable()) return;
			onClick.Invoke();
		}

		public void OnSubmit(BaseEventData eventData) { Press(); }
		public void OnPointerClick(PointerEventData eventData) { Press(); }
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEngine.Events.UnityEvent<float>
		{
		}

		private float _value;
		private float _maxValue = 1f;
		public SliderEvent onValueChanged = new SliderEvent();

		public float maxValue
		{
			get { return _maxValue; }
			set { _maxValue = value; this.value = _value; }
		}

		public float value
		{
			get { return _value; }
			set
			{
				// The lower bound is always 0, as the stub has no minValue. Unity clamps to
				// minValue instead and can also round to whole numbers.
				var v = Mathf.Clamp(value, 0f, _maxValue);
				if (v == _value) return;
				_value = v;
				onValueChanged.Invoke(v);
			}
		}

		public float normalizedValue
		{
			get { return _maxValue == 0f ? 0f : _value / _maxValue; }
		}
	}

	public class InputField : Selectable
	{
		public string text = string.Empty;
	}
}

namespace UnityEngine
{
	/// <summary>The immediate-mode GUI: a button is pressed when the host clicked inside it this frame.</summary>
	public static class GUI
	{
		/// <summary>
		/// Nothing is drawn and text plays no part; only a click this frame inside the rectangle
		/// decides the result, whereas Unity also draws the button.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			var click = Input.ClickThisFrame;
			if (!click.HasValue) return false;
			var p = new Vector2(click.Value.x, Screen.height - click.Value.y);
			return position.Contains(p);
		}
	}
}
