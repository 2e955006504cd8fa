using UnityEngine;

public class fetchAds : MonoBehaviour {

  [SerializeField]
    private string BannerId;
  [SerializeField]
    private string InterstitialId;
  [SerializeField]
	private string unityid;
  	[SerializeField]
	private string starapptid;
	[SerializeField]
	private string heyzappid;
	[SerializeField]
	private string AppLovin_sdk_Key = "YOUR_APPLOVIN_SDK_KEY";

	public static bool initializeOnce = true;
  void Awake()
  {
	 if(initializeOnce){
	  	 Time.timeScale = 1.0f;
         AdsManager.Instance.InitAdmob(BannerId, InterstitialId);
         AdsManager.Instance.LoadInterstitial();
         AdsManager.Instance.InitUnityadd(unityid);
         AdsManager.Instance.InitHeyzappadd(heyzappid);
				#if UNITY_ANDROID
				AdsManager.Instance.InitAppLovin(AppLovin_sdk_Key);
				AdsManager.Instance.LoadAppLovin();
				AdsManager.Instance.LoadApLovinRewardedVideo();
				#endif
				AdsManager.Instance.InitStartApp();
	 initializeOnce = false;
	 }
	}
}
