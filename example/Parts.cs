// Helpers for the example's scenes: objects named after the fields they fill, and blank
// placeholders, named after their field, for the art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Parts
{
	public static GameObject Make (string name, Transform parent, params Type[] types)
	{
		GameObject g = new GameObject (name, types);
		g.transform.SetParent (parent, false);
		return g;
	}

	public static RectTransform UI (string name, Transform parent, bool active = true)
	{
		GameObject g = Make (name, parent, typeof (RectTransform));
		g.SetActive (active);
		return (RectTransform)g.transform;
	}

	public static Text Label (string name, Transform parent, string text)
	{
		Text t = UI (name, parent).gameObject.AddComponent<Text> ();
		t.text = text;
		return t;
	}

	public static Button Button (string name, Transform parent, Action onClick)
	{
		Button b = UI (name, parent).gameObject.AddComponent<Button> ();
		b.onClick.AddListener (onClick);
		return b;
	}

	public static Image Filled (string name, Transform parent)
	{
		Image i = UI (name, parent).gameObject.AddComponent<Image> ();
		i.type = Image.Type.Filled;
		return i;
	}

	public static Slider Slider (string name, Transform parent)
	{
		return UI (name, parent).gameObject.AddComponent<Slider> ();
	}

	public static Sprite Sprite (string name)
	{
		return new Sprite { name = name };
	}

	public static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	public static AudioClip[] Clips (string name, int count)
	{
		return Enumerable.Range (0, count).Select (i => Clip (name + i)).ToArray ();
	}

	/// <summary>
	/// A text and its 12 translations, split at '|', in the Localizer's order.
	/// </summary>
	public static Localizer.Obje Localized (Text txt, string strings)
	{
		return new Localizer.Obje { txt = txt, strings = strings.Split ('|') };
	}
}
