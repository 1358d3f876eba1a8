// Stand-in for Unity's UI module (part of the engine, not rebuilt): the widgets the scripts read and set.
// A click reaches Button.onClick's listeners through the host, while the button can be clicked.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			listeners.Add (call);
		}

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ()) {
				call ();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public int fontSize = 14;
		public FontStyle fontStyle;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
		public bool interactable = true;

		public Image image {
			get { return GetComponent<Image> (); }
		}

		public bool IsInteractable ()
		{
			return interactable && enabled && gameObject.activeInHierarchy;
		}

		internal override Component CloneFor (GameObject copy)
		{
			Button button = (Button)base.CloneFor (copy);
			button.onClick = new ButtonClickedEvent ();
			return button;
		}
	}

	public class Scrollbar : Behaviour
	{
		public float value;

		public Image image {
			get { return GetComponent<Image> (); }
		}
	}

	public class ScrollRect : Behaviour
	{
		public float horizontalNormalizedPosition;
		public float verticalNormalizedPosition;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
