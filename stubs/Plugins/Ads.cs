// Stand-in for the ad service: no ad is ever loaded here, so a rewarded video is never shown.
using UnityEngine;

public class Ads : MonoBehaviour
{
	public void ShowRewardedAd ()
	{
		Debug.Log ("Ads: a rewarded ad was asked for; none is loaded.");
	}
}
