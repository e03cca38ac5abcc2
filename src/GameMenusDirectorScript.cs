/*
 * Drives the menus, cash display and ad flow of a gameplay scene. Each rewarded-ad request first
 * records in unskippableAdsTrigger which reward is owed, and SDKRewardAd pays that reward when it
 * is called, so the trigger must be set before each ShowRewarded. Update runs an in-game ad timer;
 * when it expires it shows a notifier whose bar shrinks in a coroutine, then a video is played.
 * After each cash change made through NewPersistentPlayerData, cashIndicatorText is refreshed from
 * the stored total.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class GameMenusDirectorScript : MonoBehaviour {
	public static GameMenusDirectorScript Instance { get ; private set ; }

	public Text cashIndicatorText;
	public Image adNotifierIndicator;
	public Text adNotifierTitle;
	private Vector2 adNotifierIndicatorOriginalSize;
	public GameObject loadingContainer;

	public GameObject pauseMenuContainer;
	public GameObject inappShopContainer;
	public GameObject cashContainer;
	public GameObject adNotifierContainer;
	public GameObject removeAdsButton;
	public GameObject prizeBoxButton;
	public GameObject surprizeContainer;
	public GameObject prizeBox;
	public GameObject prize1;
	public GameObject prize2;
	public GameObject prize3;
	public GameObject prize4;
	public GameObject prize5;
	public GameObject prize6;
	public GameObject briefingContainer;
	public GameObject controlsContainer;
	public GameObject controlsHitsContainer;
	public GameObject speedometrContainer;

	private float adNotifierIndicatorReduceSpeed = 80;

	private float adsTimer;

	private float adsEverySecs = 120f;

	public GameObject respawnNeedToWatchAdImage;

	private int freeRespawnsCount;

	private int freeRespawnsMax = 10;

	public GameObject socialButtonsContainer;

	private bool isPaused;

	/// <summary>
	/// Value 0, set by PlayRewardedAd, pays the plain cash reward, and value 1 has no action in
	/// SDKRewardAd.
	/// </summary>
	private int unskippableAdsTrigger;//1 - BANNER 2 - PRIZEBOX 3 - SECONDCHANCE 4 - DROPFEW 5 - RESPAWN

	public bool showInGameAds;

	/// <summary>
	/// Shows or hides the pause menu together with the cash and social buttons and pauses gameplay
	/// to match. While the pause menu is active, the ad timer in Update and the notifier bar both
	/// stop.
	/// </summary>
	public void SetPauseMenuVisible(bool value){
		pauseMenuContainer.SetActive(value);

		//Sync gameObject with gameplay state
		cashContainer.SetActive(value);

		socialButtonsContainer.SetActive(value);

		GameplayDirector.Instance.SetGameplayPause(value);

		if(value){
			AudioSourceObject.instance.PlayClickForwardSound();
		}else{
			AudioSourceObject.instance.PlayClickBackSound();
		}
	}

	/// <summary>
	/// isPaused stops both the ad countdown and the notifier bar, separately from the pause menu.
	/// </summary>
	public void PauseAds(){
		isPaused = true;
	}

	public void UnpauseAds(){
		isPaused = false;
	}

	public void SetInAppShopVisible(bool value){
		inappShopContainer.SetActive(value);

		if(value){
			AudioSourceObject.instance.PlayClickForwardSound();
		}else{
			AudioSourceObject.instance.PlayClickBackSound();
		}
	}

	public void SetAdsNotifierVisible(bool value){
		adNotifierContainer.SetActive(value);
		if(value){
			StartCoroutine("ReduceAdNotifierIndicator");
			AudioSourceObject.instance.PlayNotificationSound();
		}
	}

	/// <summary>
	/// Stopping the coroutine first keeps it from reaching its end and playing a skippable video
	/// after the player chose the rewarded one.
	/// </summary>
	public void PressPayedAds(){
		AudioSourceObject.instance.PlayClickForwardSound();

		StopCoroutine("ReduceAdNotifierIndicator");
		SetAdsNotifierVisible(false);

		PlayRewardedAd();
	}

	public void PlayRewardedAd(){
		Debug.Log("Trying to play rewarded video ad");

		AnalyticsDirector.Instance.WatchLongUnskippableVideo();

		unskippableAdsTrigger = 0;
		AdToAppDemoGUI.Instance.ShowRewarded();
	}

	/// <summary>
	/// Pays the reward recorded in unskippableAdsTrigger. Case 3 needs a TimeRacingGameplayDirector
	/// and case 4 a TrialRacingGameplayDirector in the scene. Case 5 restores all free respawns and
	/// hides the watch-ad marker.
	/// </summary>
	public void SDKRewardAd(){
		switch(unskippableAdsTrigger){

			case 0:
				NewPersistentPlayerData.Instance.RewardPlayerWithUnskippableAd();
				cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
				AudioSourceObject.instance.PlayRewardSound();
				break;

			case 1:

				break;

			case 2:

				prizeBox.SetActive(false);
				OpenPrize();
				break;

			case 3:
				TimeRacingGameplayDirector.Instance.SecondChanceTriggered();
				break;
			case 4:
				TrialRacingGameplayDirector.Instance.DropFewSecondsTriggered();
				break;
			case 5:
				respawnNeedToWatchAdImage.SetActive(false);
				freeRespawnsCount = freeRespawnsMax;
				break;

		}
	}

	public void SDKRewardBanner(){
		NewPersistentPlayerData.Instance.RewardPlayerWithCash(50);
		cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
	}

	public void IneedToTakeSecondChance(){
		unskippableAdsTrigger = 3;
	}

	public void IneedToDropFewSeconds(){
		unskippableAdsTrigger = 4;
	}


	/// <summary>
	/// Free respawns count down from 10. The press that reaches 0 shows the marker, and the next
	/// press shows a rewarded ad instead, whose completion restores the count through SDKRewardAd
	/// case 5. Example: count 1, press respawns the car, count becomes 0, marker shown.
	/// </summary>
	public void PressRespawnButton(){
		AudioSourceObject.instance.PlayClickForwardSound();
		if(freeRespawnsCount == 0){ //Free respawns limit expired

			unskippableAdsTrigger = 5;

			AdToAppDemoGUI.Instance.ShowRewarded();

		}else{ //Free respawns still enough

			GameplayDirector.Instance.RespawnPlayerCar();

			freeRespawnsCount--;

			if(freeRespawnsCount == 0){
				respawnNeedToWatchAdImage.SetActive(true);
			}
		}
		
	}

	public void PressRepairButton(){
		GameplayDirector.Instance.RepairPlayerCar();
		AudioSourceObject.instance.PlayClickForwardSound();
	}

	/// <summary>
	/// Removes the banner. When ads are not disabled, there is a 45 in 100 chance (Random.Range
	/// 0–99 below 45) of calling ShowVideo. It then shows the loading panel and loads the scene.
	/// </summary>
	public void TapOnLoadAnotherScene(string sceneName){
		if(NewPersistentPlayerData.Instance.GetNoAds()){
			AdToAppDemoGUI.Instance.RemoveBanner();
		}
		AudioSourceObject.instance.PlayClickForwardSound();
		if(!NewPersistentPlayerData.Instance.GetNoAds() && Random.Range(0, 100) < 45){
			AdToAppDemoGUI.Instance.ShowVideo();
		}
		AdToAppDemoGUI.Instance.RemoveBanner();

		loadingContainer.SetActive(true);

		SceneManager.LoadScene(sceneName);
	}

	/// <summary>
	/// Hides the remove-ads button only while ads are on, since Start already hides it when they
	/// are off.
	/// </summary>
	public void TapOnRemoveAds(){
		inappShopContainer.SetActive(true);

		if(!NewPersistentPlayerData.Instance.GetNoAds()){
			removeAdsButton.SetActive(false);
		}
	}

	public void TapOnBackInInappShop(){
		inappShopContainer.SetActive(false);

		if(!NewPersistentPlayerData.Instance.GetNoAds()){
			removeAdsButton.SetActive(true);
		}
	}

	public void TapOnPrizeBox(){

		if(!NewPersistentPlayerData.Instance.GetNoAds()){
			removeAdsButton.SetActive(false);
		}
		prizeBoxButton.SetActive(false);
		surprizeContainer.SetActive(true);
		prizeBox.SetActive(true);

		prize1.SetActive(false);
		prize2.SetActive(false);
		prize3.SetActive(false);
		prize4.SetActive(false);
		prize5.SetActive(false);
		prize6.SetActive(false);
	}

	public void TapOnBackInSurprizeContainer(){
		
		if(!NewPersistentPlayerData.Instance.GetNoAds()){
			removeAdsButton.SetActive(true);
		}
		
		prizeBoxButton.SetActive(true);

		surprizeContainer.SetActive(false);

	}

	/// <summary>
	/// If BuyNoAdsForCash returns true, the cash text is refreshed and the shop closes. If it
	/// returns false, the shop closes and the prize box panel opens instead.
	/// </summary>
	public void TapOnRemoveAdsForCash(){
		
		if(NewPersistentPlayerData.Instance.BuyNoAdsForCash()){
			cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
			TapOnBackInInappShop();

			if(!NewPersistentPlayerData.Instance.GetNoAds()){
				removeAdsButton.SetActive(false);
			}

		}else{

			TapOnBackInInappShop();
			TapOnPrizeBox();
		}
	}

	public void TapOnRemoveAdsForRealMoney(){
		IAPDirector.Instance.BuyConsumable(IAPDirector.ConsumableID.NO_ADS);
	}

	/// <summary>
	/// Resets the box to closed with every prize hidden before asking for the ad, so a previous
	/// prize does not stay on screen.
	/// </summary>
	public void TapOnOpenPrizeBox(){

		prizeBox.SetActive(true);
		prize1.SetActive(false);
		prize2.SetActive(false);
		prize3.SetActive(false);
		prize4.SetActive(false);
		prize5.SetActive(false);
		prize6.SetActive(false);
		PlayPrizeBoxAd();
	}

	private void PlayPrizeBoxAd(){
		Debug.Log("Trying to play rewarded video ad");
		
		unskippableAdsTrigger = 2;
		
		AdToAppDemoGUI.Instance.ShowRewarded();
	}

	/// <summary>
	/// Weighted roll over 0–999: 0–399 pays 50 (40%), 400–699 pays 100 (30%), 700–919 pays 250
	/// (22%), 920–989 pays 1000 (7%), and 990–999 pays 15000 (1%). Example: a roll of 950 falls in
	/// the fourth band, showing prize4 and paying 1000.
	/// </summary>
	private void OpenPrize(){
		int roll = Random.Range(0, 1000);
		if(roll >= 0 && roll < 400){
			prize1.SetActive(true);
			NewPersistentPlayerData.Instance.RewardPlayerWithCash(50);
			cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
			AnalyticsDirector.Instance.TryLuck(50);
		}else{
			if(roll >= 400 && roll < 700){
				prize2.SetActive(true);
				NewPersistentPlayerData.Instance.RewardPlayerWithCash(100);
				cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
				AnalyticsDirector.Instance.TryLuck(100);
			}else{
				if(roll >= 700 && roll < 920){
					prize3.SetActive(true);
					NewPersistentPlayerData.Instance.RewardPlayerWithCash(250);
					cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
					AnalyticsDirector.Instance.TryLuck(250);
				}else{
					if(roll >= 920 && roll < 990){
						prize4.SetActive(true);
						NewPersistentPlayerData.Instance.RewardPlayerWithCash(1000);
						cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
						AnalyticsDirector.Instance.TryLuck(1000);
					}else{
						prize5.SetActive(true);
						NewPersistentPlayerData.Instance.RewardPlayerWithCash(15000);
						cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
						AnalyticsDirector.Instance.TryLuck(15000);
					}
				}
			}
		}
	}

	/// <summary>
	/// Switches from the briefing to the driving UI and shows the hints that the first drive input
	/// hides.
	/// </summary>
	public void TapOnStartMission(){
		briefingContainer.SetActive(false);
		controlsContainer.SetActive(true);
		speedometrContainer.SetActive(true);
		controlsHitsContainer.SetActive(true);
	}

	/// <summary>
	/// Called by every DriveControllerScript input setter. The activeSelf check makes repeated
	/// calls do nothing once the hints are hidden.
	/// </summary>
	public void HideControlsHintsContainer(){
		if(controlsHitsContainer.activeSelf){
			controlsHitsContainer.SetActive(false);
		}
	}

	/// <summary>
	/// Handles IAPDirector.Rewarded by playing the reward sound and refreshing the cash text from
	/// the stored total.
	/// </summary>
	private void Rewarded(int howMuch){

		AudioSourceObject.instance.PlayRewardSound();
		cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
	}

	/// <summary>
	/// The remove-ads button and the banner are both shown only when ads are not disabled.
	/// </summary>
	void Start(){
		removeAdsButton.SetActive(!NewPersistentPlayerData.Instance.GetNoAds());
		if(!NewPersistentPlayerData.Instance.GetNoAds()){
			AdToAppDemoGUI.Instance.ShowBanner();
		}
	}

	void Awake () {
		Instance = this;
		// Subscribes to a static event; OnDestroy unsubscribes, so a director of an unloaded scene
		// answers no purchase.
		IAPDirector.Rewarded += Rewarded;

		cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();

		// Stores the bar's full size so each notifier run restarts from it.
		adNotifierIndicatorOriginalSize = new Vector2(adNotifierIndicator.rectTransform.rect.width, adNotifierIndicator.rectTransform.rect.height);

		// The first in-game ad notifier appears after 60 seconds, and later ones every
		// adsEverySecs (120).
		adsTimer = 60;

		freeRespawnsCount = freeRespawnsMax;
	}

	void OnDestroy(){
		IAPDirector.Rewarded -= Rewarded;
	}

	/// <summary>
	/// Pays the same reward as SDKRewardAd case 0, without showing an ad.
	/// </summary>
	public void fsdfsdf(){
		NewPersistentPlayerData.Instance.RewardPlayerWithUnskippableAd();
		cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
		AudioSourceObject.instance.PlayRewardSound();
	}

	public void RewardPlayerWithQuestProgress(int cash){
		NewPersistentPlayerData.Instance.RewardPlayerWithCash(cash);
		cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
		AudioSourceObject.instance.PlayRewardSound();
	}

	public void RewardPlayerWithQuestComplete(int cash){
		NewPersistentPlayerData.Instance.RewardPlayerWithCash(cash);
		cashIndicatorText.text = NewPersistentPlayerData.Instance.GetPlayerCash().ToString();
		AudioSourceObject.instance.PlayRewardSound();
	}

	/// <summary>
	/// Counts down only while ads are not paused, the pause menu is hidden, ads are not disabled
	/// and showInGameAds is set. At zero it resets the timer to 120 and shows the notifier.
	/// </summary>
	void Update(){
		//in-game ads
		if(!isPaused){

			if(!pauseMenuContainer.activeSelf){

				if(!NewPersistentPlayerData.Instance.GetNoAds() && showInGameAds){
					adsTimer -= Time.deltaTime;
					if(adsTimer <= 0){
						adsTimer = adsEverySecs;
						SetAdsNotifierVisible(true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Shrinks the bar by 80 units per second of unpaused time, so a 240-wide bar empties in 3
	/// seconds. Frames with isPaused set or the pause menu open yield without shrinking. At the end
	/// it hides the notifier, logs a skippable video and plays it unless ads were disabled in the
	/// meantime.
	/// </summary>
	private IEnumerator ReduceAdNotifierIndicator(){
		adNotifierIndicator.rectTransform.sizeDelta = adNotifierIndicatorOriginalSize;
		float _targetWidth = adNotifierIndicator.rectTransform.rect.width;
		while(_targetWidth > 0){
			if(!isPaused){
				if(!pauseMenuContainer.activeSelf){
					_targetWidth -= adNotifierIndicatorReduceSpeed * Time.deltaTime;
					adNotifierIndicator.rectTransform.sizeDelta = new Vector2
					(_targetWidth,
					adNotifierIndicator.rectTransform.rect.height);
				}
				yield return null;
			}else{
				yield return null;
			}
		}

		SetAdsNotifierVisible(false);
		AnalyticsDirector.Instance.WatchSkippableVideo();
		if(!NewPersistentPlayerData.Instance.GetNoAds()){
			AdToAppDemoGUI.Instance.ShowVideo();
		}
		
	}

}
