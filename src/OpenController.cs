/*
 * Counts app launches in player prefs and acts on the count. On the second launch, it signs in to
 * the social service and posts the stored high score. From the third launch on, the first game
 * over in each session can show a rate-us dialog, which stops appearing once the player rates or
 * declines.
 */
using UnityEngine;
using System.Collections;

public class OpenController : MonoBehaviour {
	public static OpenController instance;
	int openCount;
	int gameOverCount;
	
	void Awake () {
		instance=this;
	}
	
	IEnumerator  Start () {
		gameOverCount=0;
		openCount=PlayerPrefs.GetInt("gameOpenCount",0);
		openCount++;
		PlayerPrefs.SetInt("gameOpenCount",openCount);
		yield return new WaitForSeconds(0.1f);
		if(openCount==2)
		{
			Social.localUser.Authenticate((bool success) => {
				if(success)
				{
					GameServicesController.PostScoreToLeaderboard(Items.HighScore);
				}            
			});
		}
	}

	public void GameOver()
	{
		gameOverCount++;
		// Only the first game over in a session gets past this check, because gameOverCount is
		// reset only in Start.
		if(gameOverCount>1)
			return;

		if(openCount>2)
		{
			// OnRatePopUpClose sets isRate to 1 after the player rates or declines. Choosing
			// remind leaves it at 0, so the dialog can appear again in a later session.
			if(PlayerPrefs.GetInt("isRate",0)==0)
			{
				MobileNativeRateUs rate=new MobileNativeRateUs(LanguageTexts.GetText("RateTitle"),LanguageTexts.GetText("RateMessage"),
				                                          LanguageTexts.GetText("YesTitle"),LanguageTexts.GetText("LaterTitle"),LanguageTexts.GetText("NoTitle"));
				rate.SetAppleId("YOUR_APPLE_APP_ID");
				rate.SetAndroidAppUrl("market://details?id=YOUR_ANDROID_PACKAGE_NAME");
				rate.OnComplete+=OnRatePopUpClose;
				rate.Start();
			}
		}
	}

	void OnRatePopUpClose(MNDialogResult result)
	{
		switch(result)
		{
			//rate button pressed
		case MNDialogResult.RATED:
			PlayerPrefs.SetInt("isRate",1);
			break;
			//remind button pressed
		case MNDialogResult.REMIND:
			break;
			//declined button pressed
		case MNDialogResult.DECLINED:
			PlayerPrefs.SetInt("isRate",1);
			break;
		}
	}
}
