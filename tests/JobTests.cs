/*
 * Drives the built free-ride scene through FreeRideScene commands and hand-sized Engine frames,
 * then checks which objects are active, UI text, cash, PlayerPrefs keys and counts of printed log
 * lines. Run sends command lines, and Restart is used where a result must outlive a reload.
 * Director, Menus, Cash, IsOn and Printed read state back; they and the other helpers come from
 * the base class SceneTest. Timed behaviour is checked with frames that land on either side of a
 * deadline. Store.paysInTest and Application.systemLanguage are set directly to reach the paid and
 * Russian paths.
 */
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One test for each job of shared/JOBS.md, numbered as there.</summary>
public class JobTests : SceneTest {
	[Fact]
	public void Job01_FlyByChangesCameraEveryFourSecondsUntilStartGame(){
		// Reads fields presCamera1 to presCamera8 by reflection; if one is absent, GetField
		// returns null and the test throws.
		Camera[] presentation = Enumerable.Range(1, 8).Select(i => (Camera)typeof(FreeRideGameplayDirector).GetField("presCamera" + i).GetValue(Director)).ToArray();
		Camera current = presentation.Single(IsOn);
		for(int i = 0; i < 10; i++){
			// Two frames of 2 s bracket a 4-second switch: the same camera after 2 s, a different
			// one after 4 s, repeated ten times. Single also requires exactly one camera to be on
			// each time.
			Engine.Frame(2);
			Assert.Same(current, presentation.Single(IsOn));
			Engine.Frame(2);
			Assert.NotSame(current, presentation.Single(IsOn));
			current = presentation.Single(IsOn);
		}
		Assert.False(IsOn(Director.mainCamera));

		Run("FreeRideGameplayDirector StartGame");
		Engine.Frame(4);
		Assert.True(IsOn(Director.mainCamera));
		Assert.DoesNotContain(presentation, IsOn);
	}

	[Fact]
	public void Job02_BriefingCountsStuntsLeft(){
		// Eight stunts built and none saved as done gives 8.
		Assert.Equal("Stunts left on the map: 8", Director.briefingNumOfStuntsText.text);
	}

	[Fact]
	public void Job03_StuntTakenPaysShowsProgressAndIsSaved(){
		// Sends OnTriggerEnter to the stunt object, as if the car drove through it.
		Run("Stunt3 OnTriggerEnter");

		Assert.False(Director.allStunts[3].activeSelf);
		// One stunt pays 100, and 1/8 counts it against the eight stunts Build creates.
		Assert.Equal("100", Menus.cashIndicatorText.text);
		Assert.Equal("Stunts done: 1/8", Director.mainQuestText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("freeRide0Stunt3Done"));
		// Brackets a 5-second display: still shown at 4.9 s, gone after 5.1 s plus one more frame,
		// which allows for one frame of delay in hiding it.
		Engine.Frame(4.9f);
		Assert.True(Director.mainQuestProgressContainer.activeSelf);
		Engine.Frame(0.2f);
		Engine.Frame(0.1f);
		Assert.False(Director.mainQuestProgressContainer.activeSelf);
	}

	[Fact]
	public void Job04_LastStuntCountsSavedOnesPaysBonusOnlyAndClearsFlags(){
		for(int i = 0; i < 6; i++){
			// Stunts 0 to 5 are saved as done before the restart, so the rebuilt director starts
			// with six counted.
			PlayerPrefs.SetInt("freeRide0Stunt" + i + "Done", 1);
		}
		Restart();

		Run("Stunt6 OnTriggerEnter");
		Assert.Equal(100, Cash);
		Run("Stunt7 OnTriggerEnter");

		// 1100 is Stunt6's usual 100 plus a 1000 bonus; the last stunt pays no per-stunt 100.
		Assert.Equal(1100, Cash);
		Assert.False(Director.mainQuestProgressContainer.activeSelf);
		Assert.True(Director.mainQuestCompleteContainer.activeSelf);
		// Completing the quest resets all eight flags to 0, so the next round starts fresh.
		Assert.All(Enumerable.Range(0, 8), i => Assert.Equal(0, PlayerPrefs.GetInt("freeRide0Stunt" + i + "Done")));
		Engine.Frame(5.1f);
		Engine.Frame(0.1f);
		Assert.False(Director.mainQuestCompleteContainer.activeSelf);
	}

	[Fact]
	public void Job05_StuntsTakenBeforeStayHiddenAfterRestart(){
		Run("Stunt1 OnTriggerEnter", "Stunt6 OnTriggerEnter");
		Restart();

		// The saved flags survive Restart, so stunts 1 and 6 start hidden and 8 − 2 = 6 are left.
		Assert.Equal(new[]{ 1, 6 }, Enumerable.Range(0, 8).Where(i => !Director.allStunts[i].activeSelf));
		Assert.Equal("Stunts left on the map: 6", Director.briefingNumOfStuntsText.text);
	}

	[Fact]
	public void Job06_RussianKeepsSceneTextsEnglishTranslates(){
		FreeRideLocalizator localizator = FreeRideScene.Script<FreeRideLocalizator>();
		Assert.Equal("Free ride", localizator.titleText.text);
		Assert.True(localizator.briefingPlayButtonEng.activeSelf);
		Assert.False(localizator.briefingPlayButtonRu.activeSelf);

		// Set before Restart so the rebuilt scripts read Russian from their first frame.
		Application.systemLanguage = SystemLanguage.Russian;
		Restart();
		localizator = FreeRideScene.Script<FreeRideLocalizator>();
		Run("Stunt0 OnTriggerEnter");

		Assert.Equal("На карте осталось трюков: 8", Director.briefingNumOfStuntsText.text);
		Assert.Equal("Трюков пройдено: 1/8", Director.mainQuestText.text);
		Assert.Equal("", localizator.titleText.text);
		Assert.True(localizator.briefingPlayButtonRu.activeSelf);
		Assert.False(localizator.briefingPlayButtonEng.activeSelf);
	}

	[Fact]
	public void Job07_DrivingMovesCarAndShowsSpeedAndGear(){
		GUISpeedometrBehavior speedometr = GUISpeedometrBehavior.Instance;
		// set_Throttle is the property setter; "true" is parsed to a bool before SendMessage.
		Run("GameMenusDirectorScript TapOnStartMission", "DriveControllerScript set_Throttle true");
		Assert.False(Menus.controlsHitsContainer.activeSelf);

		// Twenty frames of 0.1 s at acceleration 8 reach 16 m/s. Moving forward along z, the car
		// covers 0.08 × (1 + … + 20) = 16.8 m.
		Run("wait 2");
		Assert.True(FreeRideScene.Script<PlayerCarBehavior>().transform.position.z > 10);
		// 16 m/s × 3.6 = 57.6, truncated to 57; the gear is 1 + 57 / 40 = 2.
		Assert.Equal("57", speedometr.speedometrText.text);
		Assert.Equal("2", speedometr.gearText.text);

		// Braking at 20 m/s² stops the car in 8 frames. Reversing at 8 m/s² over the other 22
		// frames would reach 17.6 but stops at the −10 m/s cap.
		Run("DriveControllerScript set_Throttle false", "DriveControllerScript set_Reverse true", "wait 3");
		Assert.Equal("-1", speedometr.gearText.text);
		// −10 m/s is −36 km/h, shown here without its sign; a negative speed gives gear −1.
		Assert.Equal("36", speedometr.speedometrText.text);
	}

	[Fact]
	public void Job08_ChangeCameraSwitchesToCarsNextCamera(){
		Camera[] cameras = FreeRideScene.Script<PlayerCarBehavior>().cameras;
		Run("FreeRideGameplayDirector StartGame", "GameMenusDirectorScript TapOnStartMission", "DriveControllerScript changeCamera");

		// First press moves currentCamera from 0 to 1 of the car's two cameras.
		Assert.False(IsOn(cameras[0]));
		Assert.True(IsOn(cameras[1]));
		Assert.False(Menus.controlsHitsContainer.activeSelf);
		Run("DriveControllerScript changeCamera");
		// (1 + 1) % 2 wraps back to the main camera.
		Assert.True(IsOn(cameras[0]));
	}

	[Fact]
	public void Job09_StartMissionShowsControls(){
		Run("GameMenusDirectorScript TapOnStartMission");

		Assert.False(Menus.briefingContainer.activeSelf);
		Assert.True(Menus.controlsContainer.activeSelf);
		Assert.True(Menus.speedometrContainer.activeSelf);
		Assert.True(Menus.controlsHitsContainer.activeSelf);
	}

	[Fact]
	public void Job10_PauseStopsGameTimeAndShowsPanels(){
		TimeRacingGameplayDirector clock = TimeRacingGameplayDirector.Instance;
		// The clock stays at exactly 60 through ten frames only if game time is stopped, so each
		// frame's deltaTime is 0.
		Run("GameMenusDirectorScript SetPauseMenuVisible true", "wait 1");

		Assert.Equal(60, clock.timeLeft);
		Assert.True(Menus.pauseMenuContainer.activeSelf && Menus.cashContainer.activeSelf && Menus.socialButtonsContainer.activeSelf);
		// Printed counts matching log lines, here one click sound per toggle.
		Assert.Equal(1, Printed("Sound: clickForwardSound"));

		Run("GameMenusDirectorScript SetPauseMenuVisible false", "wait 1");
		Assert.True(clock.timeLeft < 60);
		Assert.False(Menus.pauseMenuContainer.activeSelf || Menus.cashContainer.activeSelf || Menus.socialButtonsContainer.activeSelf);
		Assert.Equal(1, Printed("Sound: clickBackSound"));
	}

	[Fact]
	public void Job11_TenFreeRespawnsThenOneVideoRefillsThem(){
		Transform car = FreeRideScene.Script<PlayerCarBehavior>().transform;
		for(int i = 0; i < 10; i++){
			Assert.False(Menus.respawnNeedToWatchAdImage.activeSelf);
			// Moved off the start; Build leaves the car at the origin, so after a respawn x + z is
			// 0.
			car.position = new Vector3(5, 0, 7);
			Run("GameMenusDirectorScript PressRespawnButton");
			Assert.Equal(0, car.position.x + car.position.z);
		}
		// After ten free respawns the image demanding a video appears.
		Assert.True(Menus.respawnNeedToWatchAdImage.activeSelf);

		car.position = new Vector3(5, 0, 7);
		// AdToAppDemoGUI.ShowRewarded calls SDKRewardAd at once, so the video counts as watched
		// within this command.
		Run("GameMenusDirectorScript PressRespawnButton");
		Assert.Equal(1, Printed("Ad SDK: rewarded video shown"));
		Assert.False(Menus.respawnNeedToWatchAdImage.activeSelf);
		// The video refills respawns but doesn't respawn the car, and it pays no cash.
		Assert.Equal(5, car.position.x);
		Assert.Equal(0, Cash);

		Run("GameMenusDirectorScript PressRespawnButton");
		// The next press respawns for free again.
		Assert.Equal(0, car.position.x);
	}

	[Fact]
	public void Job12_RepairSetsCarOnItsWheelsWhereItStands(){
		Transform car = FreeRideScene.Script<PlayerCarBehavior>().transform;
		car.position = new Vector3(5, 0, 7);
		car.eulerAngles = new Vector3(30, 90, 170);
		Run("GameMenusDirectorScript PressRepairButton");

		Assert.Equal(new Vector3(5, 0, 7), car.position);
		// Tilt of 30 and 170 cleared, heading 90 kept, position unchanged.
		Assert.Equal(new Vector3(0, 90, 0), car.eulerAngles);
	}

	[Fact]
	public void Job13_AdNoticeAfterSixtySecondsThenEveryTwoMinutes(){
		// 59 s then 2 s more brackets the first notice at 60 s of game time.
		Run("wait 59");
		Assert.False(Menus.adNotifierContainer.activeSelf);
		Run("wait 2");
		Assert.True(Menus.adNotifierContainer.activeSelf);
		Assert.Equal(1, Printed("Sound: notificationSound"));

		// Three seconds later the notice is gone and the skippable video has played.
		Run("wait 3");
		Assert.False(Menus.adNotifierContainer.activeSelf);
		Assert.Equal(1, Printed("Ad SDK: skippable video shown"));
		// After 61 + 3 + 115 = 179 s there is still one sound, and by 181 s there are two, putting
		// the second notice at 180 s, two minutes after the first.
		Run("wait 115");
		Assert.Equal(1, Printed("Sound: notificationSound"));
		Run("wait 2");
		Assert.Equal(2, Printed("Sound: notificationSound"));
	}

	[Fact]
	public void Job14_LongAdDuringNoticePaysCash(){
		// The paid video is requested while the 60-second notice is showing.
		Run("wait 61", "GameMenusDirectorScript PressPayedAds");

		Assert.False(Menus.adNotifierContainer.activeSelf);
		Assert.Equal(1, Printed("Ad SDK: rewarded video shown"));
		// 200 is the unskippable-ad reward.
		Assert.Equal("200", Menus.cashIndicatorText.text);
		Assert.Equal(1, Printed("Sound: rewardSound"));
		Run("wait 5");
		// The paid video replaces the skippable one that would otherwise follow the notice.
		Assert.Equal(0, Printed("Ad SDK: skippable video shown"));
	}

	[Fact]
	public void Job15_BannerShownUnlessNoAdsAndItsRewardPays(){
		Assert.Equal(1, Printed("Ad SDK: banner shown"));
		Run("GameMenusDirectorScript SDKRewardBanner");
		// The banner reward pays 50.
		Assert.Equal("50", Menus.cashIndicatorText.text);

		NewPersistentPlayerData.Instance.SetNoAds(true);
		Restart();
		// The count must stay at one after the no-ads restart.
		Assert.Equal(1, Printed("Ad SDK: banner shown"));
	}

	[Fact]
	public void Job16_PrizeBoxShowsOnePrizeAndPaysIt(){
		GameObject[] prizes = { Menus.prize1, Menus.prize2, Menus.prize3, Menus.prize4, Menus.prize5 };
		Run("GameMenusDirectorScript TapOnPrizeBox");
		Assert.True(Menus.surprizeContainer.activeSelf && Menus.prizeBox.activeSelf);
		Assert.False(Menus.prizeBoxButton.activeSelf);

		Run("GameMenusDirectorScript TapOnOpenPrizeBox");
		Assert.Equal(1, Printed("Ad SDK: rewarded video shown"));
		Assert.False(Menus.prizeBox.activeSelf);
		int shown = System.Array.FindIndex(prizes, prize => prize.activeSelf);
		// prize1 to prize5 pay 50, 100, 250, 1000 and 15000; if prize3 is shown, cash is 250.
		Assert.Equal(new[]{ 50, 100, 250, 1000, 15000 }[shown], Cash);
		Assert.Equal(Cash.ToString(), Menus.cashIndicatorText.text);
		Assert.Single(prizes, prize => prize.activeSelf);

		Run("GameMenusDirectorScript TapOnBackInSurprizeContainer");
		Assert.False(Menus.surprizeContainer.activeSelf);
		Assert.True(Menus.prizeBoxButton.activeSelf);
	}

	[Fact]
	public void Job17_RemoveAdsForCashBelowAndAtPrice(){
		// 9999 is one below the 10000 price, so nothing is bought and the surprise container
		// appears instead.
		NewPersistentPlayerData.Instance.RewardPlayerWithCash(9999);
		Run("GameMenusDirectorScript TapOnRemoveAds", "GameMenusDirectorScript TapOnRemoveAdsForCash");
		Assert.Equal(9999, Cash);
		Assert.False(NewPersistentPlayerData.Instance.GetNoAds());
		Assert.True(Menus.surprizeContainer.activeSelf);
		Run("GameMenusDirectorScript TapOnBackInSurprizeContainer");

		// Exactly 10000 buys, leaving 0.
		NewPersistentPlayerData.Instance.RewardPlayerWithCash(1);
		Run("GameMenusDirectorScript TapOnRemoveAds", "GameMenusDirectorScript TapOnRemoveAdsForCash");
		Assert.Equal("0", Menus.cashIndicatorText.text);
		Assert.True(NewPersistentPlayerData.Instance.GetNoAds());
		Assert.False(Menus.inappShopContainer.activeSelf || Menus.removeAdsButton.activeSelf);

		// 70 s passes the 60-second mark without an ad notice.
		Run("wait 70");
		Assert.False(Menus.adNotifierContainer.activeSelf);
		Restart();
		Assert.Equal(1, Printed("Ad SDK: banner shown"));
		Assert.False(Menus.removeAdsButton.activeSelf);
		Assert.Equal(0, Printed("Ad SDK: skippable video shown"));
	}

	[Fact]
	public void Job18_RemoveAdsForMoneyGrantsOnlyWhenPaid(){
		Run("GameMenusDirectorScript TapOnRemoveAdsForRealMoney");
		Assert.False(NewPersistentPlayerData.Instance.GetNoAds());
		Assert.Equal(0, Printed("Sound: rewardSound"));

		// paysInTest is internal, so only the test assembly can set it.
		Store.paysInTest = true;
		Run("GameMenusDirectorScript TapOnRemoveAdsForRealMoney");
		Assert.True(NewPersistentPlayerData.Instance.GetNoAds());
		Assert.Equal(1, Printed("Sound: rewardSound"));
	}

	[Fact]
	public void Job19_LoadAnotherSceneShowsLoadingAndVideosOnlyWithAds(){
		GameObject loading = Menus.loadingContainer;
		Run("GameMenusDirectorScript TapOnLoadAnotherScene Garage");
		Assert.True(loading.activeSelf);
		Assert.Equal(1, Printed("Ad SDK: banner removed"));
		Assert.Equal("Garage", SceneManager.GetActiveScene().name);

		// LoadScene destroyed the scene objects, so each round rebuilds before loading again.
		for(int i = 0; i < 40; i++){
			FreeRideScene.Build();
			Run("GameMenusDirectorScript TapOnLoadAnotherScene Garage");
		}
		int videos = Printed("Ad SDK: skippable video shown");
		// Some loads show a skippable video and some don't; 40 tries must give between 1 and 39.
		Assert.InRange(videos, 1, 39);

		NewPersistentPlayerData.Instance.SetNoAds(true);
		for(int i = 0; i < 40; i++){
			FreeRideScene.Build();
			Run("GameMenusDirectorScript TapOnLoadAnotherScene Garage");
		}
		// With no ads, 40 more loads add no video.
		Assert.Equal(videos, Printed("Ad SDK: skippable video shown"));
	}

	[Fact]
	public void Job20_RewardedVideoGivesTimeRaceMoreTimeAndDropsTrialTime(){
		// One 7-second frame: timeLeft 60 − 7 = 53 and raceTime 7.
		Engine.Frame(7);
		Run("GameMenusDirectorScript IneedToTakeSecondChance", "AdToAppDemoGUI ShowRewarded");
		// 53 + 15 seconds of second chance gives 68.
		Assert.Equal(68, TimeRacingGameplayDirector.Instance.timeLeft);

		Run("GameMenusDirectorScript IneedToDropFewSeconds", "AdToAppDemoGUI ShowRewarded");
		// 7 − 5 = 2.
		Assert.Equal(2, TrialRacingGameplayDirector.Instance.raceTime);
		Run("AdToAppDemoGUI ShowRewarded");
		// 2 − 5 would be negative and stops at 0.
		Assert.Equal(0, TrialRacingGameplayDirector.Instance.raceTime);
	}

	[Fact]
	public void Job21_QuestAndDebugRewardsPayWithSound(){
		// 100 + 1000 from the two quest rewards leaves 200 paid by fsdfsdf to reach 1300.
		Run("GameMenusDirectorScript RewardPlayerWithQuestProgress 100", "GameMenusDirectorScript RewardPlayerWithQuestComplete 1000", "GameMenusDirectorScript fsdfsdf");

		Assert.Equal("1300", Menus.cashIndicatorText.text);
		Assert.Equal(3, Printed("Sound: rewardSound"));
	}
}
