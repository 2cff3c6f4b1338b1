using UnityEngine;

public class ResolutionSetter : MonoBehaviour
{
	private Vector2 size;

	public int resulotion;

	public int quality;

	private void Start()
	{
		// The display's own size is kept so each choice, at every launch, scales from it rather than
		// from an already reduced size.
		size.x = Display.main.systemWidth;
		size.y = Display.main.systemHeight;
		// A missing key reads as 0, the lowest option.
		resulotion = PlayerPrefs.GetInt("Resolution");
		SetResolution();
		quality = PlayerPrefs.GetInt("Quality");
		SetQuality();
	}

	public void ChangeResolution(int i)
	{
		// An unchanged choice is neither saved nor applied.
		if (i != resulotion)
		{
			resulotion = i;
			PlayerPrefs.SetInt("Resolution", resulotion);
			SetResolution();
		}
	}

	private void SetResolution()
	{
		float scale = 0.85f;
		// Option 0 scales to 75%, 2 to 95%, and any other to 85%. At 85%, 1920x1080 becomes
		// 1632x918.
		if (resulotion == 0)
		{
			scale = 0.75f;
		}
		else if (resulotion == 2)
		{
			scale = 0.95f;
		}
		Screen.SetResolution((int)(size.x * scale), (int)(size.y * scale), fullscreen: true);
	}

	public void ChangeQuality(int i)
	{
		if (i != quality)
		{
			quality = i;
			PlayerPrefs.SetInt("Quality", quality);
			SetQuality();
		}
	}

	private void SetQuality()
	{
		QualitySettings.SetQualityLevel(quality);
	}
}
