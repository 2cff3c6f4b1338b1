// The start: does the engine host's part. It registers the two scenes, loads the menu, runs the
// engine's frames and reads one command a line (click, slide, axis, wait, look, quit).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Game
{
	private static bool quit;

	static Game ()
	{
		Application.quitting += () => quit = true;
	}

	public static void Main ()
	{
		Boot ();
		string line;
		while (!quit && (line = Console.ReadLine ()) != null)
			Run (line);
		if (!quit)
			Application.Quit ();
	}

	/// <summary>
	/// A launch: the clock starts at 0, the scenes are registered and scene 0 is loaded, up to its
	/// first frame.
	/// </summary>
	public static void Boot ()
	{
		quit = false;
		ETCInput.axes.Clear ();
		Engine.frameCount = 0;
		UnityEngine.Random.InitState (1);
		Engine.scenes.Clear ();
		Engine.scenes.Add (MenuScene.Build);
		Engine.scenes.Add (GameScene.Build);
		Engine.Load (0);
		Engine.Frame ();
	}

	/// <summary>
	/// Runs one command; click, slide and axis are followed by one frame. False once the game quit.
	/// </summary>
	public static bool Run (string line)
	{
		string[] words = line.Trim ().Split (' ');
		string name = string.Join (" ", words.Skip (1).Take (words.Length - 2));
		float value;
		bool number = float.TryParse (words.Last (), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		GameObject target = GameObject.Find (words[0] == "click" ? string.Join (" ", words.Skip (1)) : name);
		switch (words[0]) {
		case "click":
			if (!target || !(target.GetComponent<Button> () || target.GetComponent<IPointerDownHandler> () != null)) {
				Console.WriteLine ("Nothing to click named " + string.Join (" ", words.Skip (1)));
				return true;
			}
			Button button = target.GetComponent<Button> ();
			if (!button)
				target.GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ());
			else if (button.interactable)
				button.onClick.Invoke ();
			break;
		case "slide":
			if (!number || !target || !target.GetComponent<Slider> ()) {
				Console.WriteLine ("Usage: slide SLIDER VALUE, with an active slider");
				return true;
			}
			target.GetComponent<Slider> ().value = value;
			break;
		case "axis":
			if (!number || words.Length < 3) {
				Console.WriteLine ("Usage: axis NAME VALUE");
				return true;
			}
			ETCInput.axes[name] = value;
			break;
		case "wait":
			if (!number || words.Length != 2) {
				Console.WriteLine ("Usage: wait SECONDS");
				return true;
			}
			for (int i = 0; i < value * 30f; i++)
				Engine.Frame ();
			return !quit;
		case "look":
			Look ();
			return true;
		case "quit":
			Application.Quit ();
			return false;
		default:
			Console.WriteLine ("Commands: click NAME, slide NAME VALUE, axis NAME VALUE, wait SECONDS, look, quit");
			return true;
		}
		Engine.Frame ();
		return !quit;
	}

	/// <summary>
	/// Prints the screen: texts, sliders, images, the hero's, creatures' and cameras' positions, and the
	/// resolution and quality that were applied.
	/// </summary>
	private static void Look ()
	{
		foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component> ()) {
			Text text = c as Text;
			Image image = c as Image;
			if (text && text.enabled && text.text != "")
				Console.WriteLine (c.name + ": " + text.text.Replace ("\n", " "));
			else if (c is Slider)
				Console.WriteLine (c.name + ": " + ((Slider)c).value.ToString ("0.##", CultureInfo.InvariantCulture));
			else if (image && image.type == Image.Type.Filled)
				Console.WriteLine (c.name + ": " + image.fillAmount.ToString ("0.##", CultureInfo.InvariantCulture));
			else if (image && image.sprite)
				Console.WriteLine (c.name + ": " + image.sprite.name);
			else if (c is Button && !((Button)c).interactable)
				Console.WriteLine (c.name + ": not interactable");
			else if (c is Player || c is Creature || c is Camera)
				Console.WriteLine (c.name + " at " + c.transform.position);
		}
		Console.WriteLine ("Resolution " + Screen.appliedWidth + " x " + Screen.appliedHeight + ", quality " + QualitySettings.GetQualityLevel ());
	}
}
