// Stand-in for Unity's UI controls (UnityEngine.UI) and events (UnityEngine.Events): values only,
// nothing is drawn; the host presses a button by invoking its onClick.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) { listeners.Add (call); }

		public void Invoke ()
		{
			foreach (UnityAction call in listeners.ToArray ())
				call ();
		}

		internal UnityEvent Copy () => new UnityEvent { listeners = new List<UnityAction> (listeners) };
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : Component
	{
		public string text = "";
		public Color color = Color.black;
	}

	public class Button : Component
	{
		public UnityEvent onClick = new UnityEvent ();

		internal override Component Copy ()
		{
			Button copy = (Button)base.Copy ();
			copy.onClick = onClick.Copy ();
			return copy;
		}
	}

	public class Slider : Component
	{
		public float value;
	}

	/// <summary>Setting isOn to another value raises onValueChanged, as a tap does.</summary>
	public class Toggle : Component
	{
		bool on = true;
		public UnityEvent onValueChanged = new UnityEvent ();

		public bool isOn {
			get => on;
			set {
				if (on == value) return;
				on = value;
				onValueChanged.Invoke ();
			}
		}
	}
}
