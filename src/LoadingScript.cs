/*
 * Loading screen that restores normal time, initializes several ad services, shows a banner and an
 * interstitial, then loads scene leveltoload after about four seconds.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	float timer = 4f;


   /// <summary>
   /// Static, so the value persists across scene loads; defaults to build index 1.
   /// </summary>
   static public  int leveltoload = 1;

	void Start () 
	{
		// Without this, a timeScale of zero would freeze Time.deltaTime and the countdown.
		Time.timeScale=1;
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_UNIT_ID","YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
		admob.Admob.Instance().loadInterstitial();
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.Fetch();
		Heyzap.HZVideoAd.Fetch();
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0);
		admob.Admob.Instance().showInterstitial();
		// Requests another interstitial after showing the loaded one.
		admob.Admob.Instance().loadInterstitial();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (timer >= 0)
			timer-=Time.deltaTime;
		if (timer <= 0)
		Application.LoadLevel(leveltoload);
	}
}
