// Stand-in for the AdMob ad plug-in, written for this project from what src/ calls: there is no ad network
// here, so a banner is only noted and every interstitial request reports that it failed to load.
using System;
using UnityEngine;

#pragma warning disable 0067 // with no ad network nothing loads or closes
public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize { SmartBanner }

	public static event Action InterstitialLoaded;
	public static event Action InterstitialClosed;
	public static event Action InterstitialFailedToLoad;

	public void CreateBanner(string bannerId, AdSize size, bool top, string interstitialId, bool test)
	{
		Debug.Log("AdMobPlugin: banner " + size);
	}

	public void RequestInterstitial()
	{
		Debug.Log("AdMobPlugin: interstitial failed to load");
		if (InterstitialFailedToLoad != null)
			InterstitialFailedToLoad();
	}

	public void ShowInterstitial()
	{
		Debug.Log("AdMobPlugin: no interstitial to show");
	}
}
