using UnityEngine;
using admob;
using System;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class AdsHandler : MonoBehaviour {
	
	public string BannerID;
	public string IntestitialID;
		

	public string BannerIDIOS;
	public string IntestitialIDIOS;

	public string ChartBoostAppIdAndroid;
	public string ChartBoostSignIdAndroid;
	public string ChartBoostAppIdIOS;
	public string ChartBoostSignIdIOS;

	public string UnityAndroid;
	public string UnityIOS;

	public bool bannerPositionTop;
	public bool TestMode;

	static AdsHandler instance;

	AdsHandler ()
	{

	}

	// The first handler set up in a scene, with its inspector ids, is the shared Instance. One built
	// by loading that scene again stays idle, so each ad event is handled once.
	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	public static AdsHandler Instance {

		get{ 
			if (instance == null) {
				instance = FindObjectOfType<AdsHandler>();
			}
			if (instance == null) {
				instance = new GameObject("AdsHandler").AddComponent<AdsHandler>();
			}
			return instance;
		}
	}

	// Use this for initialization
	void Start () {
		if (instance != this) {
			return;
		}
		// Keeps this object across scene loads so the event handlers subscribed below stay
		// attached for the whole session.
		DontDestroyOnLoad(this.gameObject);
		
		// Handlers are subscribed before initAdmob so events raised during the first loads are
		// logged too.
		admob.Admob.Instance().bannerEventHandler += onBannerEvent;
		admob.Admob.Instance().interstitialEventHandler += onInterstitialEvent;
		admob.Admob.Instance().rewardedVideoEventHandler += onRewardedVideoEvent;
		admob.Admob.Instance().setForChildren(true);

		admob.Admob admobInstance = admob.Admob.Instance();
		admobInstance.setForChildren(true);
		admobInstance.setTesting (TestMode);

		// Must run before LoadAllAds, because ShowBanner and loadInterstitial call into the
		// initialized AdMob instance.
		admobInstance.initAdmob (BannerID, IntestitialID);
		LoadAllAds ();

	}


	/// <summary>
	/// Order matters: the banner and AdMob interstitial depend on initAdmob from Start, and each
	/// Chartboost cache call follows the Chartboost setup.
	/// </summary>
	void LoadAllAds()
	{
		ShowBanner ();
		InitChartboost (); //Initialize Chartboost
		loadInterstitial ();
		ChartboostInit ();
		LoadUnityAD (); //Unity Intestitial
		InitMoreBtn ();
		InitApplovin ();
	}

	void InitChartboost()
	{
		Chartboost.CreateWithAppId(ChartBoostAppIdAndroid, ChartBoostSignIdAndroid);
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.Create();
	}

	//Chartboost Intestitial
   public void ChartboostInit()
   {
		Chartboost.cacheInterstitial(CBLocation.Default);
		Debug.Log ("Chartboost Init");
	}

	public void ShowChartboost()
	{
		Chartboost.showInterstitial(CBLocation.Default);//show Chartboost Image
		Debug.Log ("Chartboost show ");

	}
	//more games
	public void InitMoreBtn()
	{
		Chartboost.cacheMoreApps(CBLocation.Default);
	}
	//More Apps Chartboost
	public void ShowMoreGames()
	{
		Chartboost.showMoreApps(CBLocation.Default);
	}


	//Intestitial
	public void ShowIntestitial()
	{
		admob.Admob admobInstance = admob.Admob.Instance();
		// When no ad is ready this only starts a load and shows nothing, so a later call can show
		// it.
		if (admobInstance.isInterstitialReady()) {
			admobInstance.showInterstitial();			
		} else {
			admobInstance.loadInterstitial();
		}
	}

	//Unity
	public void LoadUnityAD()
	{
		if (Advertisement.isSupported) { // If the platform is supported
			Advertisement.Initialize(UnityAndroid, TestMode);
		}
	}

	//Show Unity Ads
	public void ShowUnityAd()
	{
		if (Advertisement.IsReady()){ // check if device is ready to show an ad
			Advertisement.Show(); // Show ad to the user
		}
	}

	/// <summary>
	/// Static so callers need no instance. If the placement is not ready, nothing is shown and
	/// onVideoPlayed is never called.
	/// </summary>
	public static void PlayUnityVideoAd(Callback<bool> onVideoPlayed)  
	{ 
		if (Advertisement.IsReady("rewardedVideo"))//check if device is ready to show a video ad 
		{ 
			// The callback gets true only for Finished; Skipped, Failed and any other result all
			// give false.
			var options = new ShowOptions{ resultCallback = result =>  // define the call back function to respond to the result of trying to show the video ad 
				{ 
					switch (result) 
					{ 
				case ShowResult.Finished: //if video completed 
					onVideoPlayed (true); //the callback is passed a Boolean for video played successfully or not (true for success). 
					break; 
				case ShowResult.Skipped:  //If user skipped watching the video 
					onVideoPlayed (false); 
					break; 
				case ShowResult.Failed:   //If for some reason the video failed to play 
					onVideoPlayed (false); 
					break; 
				default:
					onVideoPlayed (false);
					break;
					} 
				} 
			};
			Advertisement.Show("rewardedVideo", options); //Show the video ad to the user. 
			
		} 
	}


	//Show Banner at top or bottom
	public void ShowBanner()
	{
		if (bannerPositionTop) {
			// An offset of 0 places the banner flush against the chosen edge.
			admob.Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.TOP_CENTER, 0);
			
		} else {
			admob.Admob.Instance().showBannerRelative(AdSize.SmartBanner, AdPosition.BOTTOM_CENTER, 0);
		}
	}

	//Delegate to call methods from different sdks
	public delegate void Callback<T>(T value);




	//Remove the banner
	public void RemoveBanner()
	{
				admob.Admob.Instance().removeBanner();
	}


	//Load Interestitial
	public void loadInterstitial() {
		// Skips the load when one is already ready, so a cached ad is not replaced.
		if( !(admob.Admob.Instance().isInterstitialReady()) ){
			admob.Admob.Instance().loadInterstitial();
		}

	}

	/// <summary>
	/// Reloading after a close or a failed load keeps an interstitial queued. A failed load retries
	/// at once, with no delay between attempts.
	/// </summary>
	void onInterstitialEvent(string eventName, string msg) {
		
		Debug.Log ("handler onAdmobEvent---" + eventName + "   " + msg);
		if(eventName == AdmobEvent.onAdClosed){
			admob.Admob.Instance().loadInterstitial();
			}
		if(eventName == AdmobEvent.onAdFailedToLoad){
			admob.Admob.Instance().loadInterstitial();
		}
	}
	
	
	void onBannerEvent(string eventName, string msg){
		Debug.Log ("handler onAdmobBannerEvent---" + eventName + "   " + msg);
	}

	void onRewardedVideoEvent(string eventName, string msg){
		Debug.Log("handler onRewardedVideoEvent---" + eventName + "   " + msg);
	}

	//Applovin
	void InitApplovin()
	{
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
	}

	public void ShowApplovin()
	{
		// Shows nothing when no interstitial has been preloaded.
		if (AppLovin.HasPreloadedInterstitial ()) {
			AppLovin.ShowInterstitial();
		}
	}

}
