/*
 * Stand-in for the ad networks behind the game (AdMob, Unity Ads, Heyzap, AppLovin, StartApp).
 * Each call prints what it would do as "ads: <what>"; no ad is shown. A rewarded video counts as
 * watched to its end: like the networks' reward callback it saves GetReward as "true".
 */
using UnityEngine;

public class AdsManager {

	public static AdsManager Instance = new AdsManager ();

	public void InitAdmob (string bannerId, string interstitialId) {
		System.Console.WriteLine ("ads: init admob");
	}

	public void LoadInterstitial () {
		System.Console.WriteLine ("ads: load interstitial");
	}

	public void InitUnityadd (string unityId) {
		System.Console.WriteLine ("ads: init unity ads");
	}

	public void InitHeyzappadd (string heyzapId) {
		System.Console.WriteLine ("ads: init heyzap");
	}

	public void InitAppLovin (string sdkKey) {
		System.Console.WriteLine ("ads: init applovin");
	}

	public void LoadAppLovin () {
		System.Console.WriteLine ("ads: load applovin");
	}

	public void LoadApLovinRewardedVideo () {
		System.Console.WriteLine ("ads: load applovin rewarded video");
	}

	public void InitStartApp () {
		System.Console.WriteLine ("ads: init startapp");
	}

	public void ShowBannerAtTop () {
		System.Console.WriteLine ("ads: banner top");
	}

	public void HideBanner () {
		System.Console.WriteLine ("ads: hide banner");
	}

	public void ShowInterstitial () {
		System.Console.WriteLine ("ads: interstitial");
	}

	public void showApplovinStartapp () {
		System.Console.WriteLine ("ads: exit ad");
	}

	public void showRewardedUnityApplovin () {
		System.Console.WriteLine ("ads: rewarded video");
		PlayerPrefs.SetString ("GetReward", "true");
		PlayerPrefs.Save ();
	}
}
