// Stand-in for Unity's UI: texts, images, sliders and buttons, and the pointer-down event.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Filled }

		public Sprite sprite;
		public Type type;
		public float fillAmount = 1f;
	}

	public class Slider : Behaviour
	{
		public class SliderEvent
		{
			private List<Action<float>> calls = new List<Action<float>> ();

			public void AddListener (Action<float> call) { calls.Add (call); }
			public void Invoke (float value) { calls.ForEach (c => c (value)); }
		}

		public SliderEvent onValueChanged = new SliderEvent ();
		private float current;

		/// <summary>
		/// A change, from code too, fires onValueChanged.
		/// </summary>
		public float value {
			get { return current; }
			// Unity's Slider clamps a new value to its minimum and maximum, 0 to 1 by default,
			// before storing it; this stub stores any value unclamped.
			set {
				if (current == value)
					return;
				current = value;
				onValueChanged.Invoke (value);
			}
		}
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			private List<Action> calls = new List<Action> ();

			public void AddListener (Action call) { calls.Add (call); }
			public void Invoke () { calls.ForEach (c => c ()); }
		}

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}
}
