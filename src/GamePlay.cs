/*
 * Forwards each public call to the shared AdsHandler, reached through Instance, which finds or
 * creates one, so these methods need no handler reference of their own.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void MyBanner()
	{
		AdsHandler.Instance.ShowBanner ();
	}
	public void MyInteristial()
	{
		AdsHandler.Instance.ShowIntestitial ();
	}

	public void HideMyBanner()
	{
		AdsHandler.Instance.RemoveBanner ();
	}

	public void ShowChartBoost()
	{
		AdsHandler.Instance.ShowChartboost ();
	}

	public void UnityAds()
	{
		AdsHandler.Instance.ShowUnityAd ();
	}

	public void ShowResult()
	{
		// The lambda runs only when a rewarded video is ready; otherwise nothing is shown and
		// nothing is logged.
		AdsHandler.PlayUnityVideoAd((res) => { if(res){Debug.Log("yes it show.");}else{Debug.Log("no i not show.");}});
	}

	//Unity Ads
	public void LoadUnityAds()
	{
		AdsHandler.Instance.LoadUnityAD ();
	}
	//More Apps
	public void ShowMoreGames()
	{
		AdsHandler.Instance.ShowMoreGames ();
	}
	//Appl
	public void ShowApplovinIntestitial() {
	AdsHandler.Instance.ShowApplovin ();
	}

	public delegate void Callback<T>(T value);
}
