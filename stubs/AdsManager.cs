// Stand-in for the ad service: logs each ad asked for.
using UnityEngine;

public class AdsManager
{
	public static AdsManager Instance = new();

	public void ShowUnityAddAndHeyzapp() => Debug.Log("interstitial ad");
	public void ShowUnityAdmobApplovin() => ShowUnityAddAndHeyzapp();
	public void ShowHeyzappAmob() => ShowUnityAddAndHeyzapp();
	public void ShowBannerAtTop() => Debug.Log("top banner");
	public void HideBanner() => Debug.Log("banner hidden");
}
