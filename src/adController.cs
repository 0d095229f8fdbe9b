using UnityEngine;
using DigitalRubyShared;
using Heyzap;
using System;

/// <summary>
/// Scene-wide ad controller. Interstitials show only after a cooldown flag turns true, and never
/// for owners of the no-ads item.
/// </summary>
public class adController : MonoBehaviour {

	[HideInInspector]
	public static adController current;

	int gameStartCounter = 0;
	[HideInInspector]
	public  bool timeCheck = false;
	int startGameDelayTime = 120;
	int ad2adDelayTime = 90;
	int afterIncentivizedDelay = 120;
	int afterIncentivizedDelayForIncentivized = 120;
	[HideInInspector]
	public  bool timeCheckForIncentivized = true;
	[HideInInspector]
	public bool showAds=true;


	void Awake()
	{
		// The last instance to wake replaces current, so only one controller should exist in a
		// scene.
		current = this;
	}

	void Start()
	{
		if (!Items.IsNoAds){
			HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			// The first interstitial is held back startGameDelayTime seconds, 120 by default,
			// after launch.
			timeCheckStart (startGameDelayTime);
		} else {
			// No-ads owners still start HeyzapAds, but with automatic fetching off; rewarded ads
			// are fetched through fetchIncentivizedAd.
			HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_DISABLE_AUTOMATIC_FETCHING);
		}

		HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if ( adState.Equals("incentivized_result_complete") ) {
				onIncentivizedAdSuccess();
			}
			if ( adState.Equals("incentivized_result_incomplete") ) {
			}
		};
		timeCheckForIncentivized = true;
		HZIncentivizedAd.SetDisplayListener( listener );
	}

	public void onGameStart()
	{
		fetchIncentivizedAd ();
	}

	/// <summary>
	/// Start timer for adTime. if timeCheck=false show no ad, when timer is done set timeCheck=true
	/// </summary>
	public void timeCheckStart(int delayTime)
	{
		timeCheck = false;
		// Cancelling first leaves only one pending timer, so a restart replaces the old deadline
		// instead of letting an earlier one set the flag early.
		CancelInvoke ("timeCheckActivate");			//turns off remaining invocations of functions(if inkovation moves to update/fixedupdate or loop structure countervars have to be changed)
		Invoke ("timeCheckActivate", delayTime);
	}

	public void timeCheckStartForIncentivized(int delayTime)
	{
		timeCheckForIncentivized = false;
		CancelInvoke ("timeCheckActivateForIncentivized");			//turns off remaining invocations of functions(if inkovation moves to update/fixedupdate or loop structure countervars have to be changed)
		Invoke ("timeCheckActivateForIncentivized", delayTime);
	}

	void timeCheckActivate()
	{
		timeCheck = true;
	}
	void timeCheckActivateForIncentivized()
	{
		timeCheckForIncentivized = true;
	}


	/// <summary>
	/// Shows the ad.
	/// </summary>
	public void showAd()
	{
		if (timeCheck && !Items.IsNoAds) {
			HZInterstitialAd.Show ();
			// Each interstitial shown blocks the next one for ad2adDelayTime, 90 seconds.
			timeCheckStart (ad2adDelayTime);	//restart timecheck for ad2ad delay

		}

	}

	public void fetchIncentivizedAd()
	{
		if (!HZIncentivizedAd.IsAvailable())
		{
			HZIncentivizedAd.Fetch ();
		}
	}

	public bool isIncentivizedAvailable()
	{
		return HZIncentivizedAd.IsAvailable ();
	}

	public void showIncentivizedAd()
	{
		if ( HZIncentivizedAd.IsAvailable() ) {
			HZIncentivizedAd.Show();
		}

	}

	public void onIncentivizedAdSuccess()
	{
		// A completed rewarded view also holds back interstitials for 120 seconds.
		timeCheckStart (afterIncentivizedDelay);
		timeCheckStartForIncentivized (afterIncentivizedDelayForIncentivized);
		// The rewarded cooldown doubles after each completed view: 120, then 240, then 480
		// seconds.
		afterIncentivizedDelayForIncentivized *= 2;
		GameManager.instance.GameStartWithReward ();
	}


	public void TestHeyzap()
	{
		HeyzapAds.ShowMediationTestSuite ();
	}

}
