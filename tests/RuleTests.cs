/*
 * Tests the prize box, the ad notifier timer and its draining bar. Each test runs menu commands on
 * the built scene, steps the engine, and checks cash, active objects, bar width and printed lines.
 */
using System.Linq;

using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases grouped.</summary>
public class RuleTests : SceneTest {
	[Fact]
	public void PrizeRollPaysEachBandsPrizeAndNeverTheSixth(){
		GameObject[] prizes = { Menus.prize1, Menus.prize2, Menus.prize3, Menus.prize4, Menus.prize5, Menus.prize6 };
		int[] values = { 50, 100, 250, 1000, 15000 };
		bool[] seen = new bool[5];
		// Rolling stops once all five bands have shown up. The 5000 cap makes a band that never
		// appears fail the final assert instead of looping forever.
		for(int roll = 0; roll < 5000 && seen.Contains(false); roll++){
			int cashBefore = Cash;
			Run("GameMenusDirectorScript TapOnOpenPrizeBox");
			// FindIndex returns the first active prize, so a roll that shows only the sixth gives
			// 5 and fails the range check; for example, index 3 must add exactly 1000 cash.
			int shown = System.Array.FindIndex(prizes, prize => prize.activeSelf);
			Assert.InRange(shown, 0, 4);
			Assert.Equal(values[shown], Cash - cashBefore);
			seen[shown] = true;
		}
		Assert.DoesNotContain(false, seen);
	}

	[Fact]
	public void AdTimerHaltsWhilePausedAndWithNoAds(){
		Run("GameMenusDirectorScript PauseAds");
		Engine.Frame(100);
		Run("GameMenusDirectorScript UnpauseAds", "GameMenusDirectorScript SetPauseMenuVisible true");
		Engine.Frame(100);
		Run("GameMenusDirectorScript SetPauseMenuVisible false");
		// Only the last 60 steps count, because steps taken while ads are paused or the pause menu
		// is up are ignored, so the notifier appears on the 60th.
		Engine.Frame(59);
		Assert.False(Menus.adNotifierContainer.activeSelf);
		Engine.Frame(1);
		Assert.True(Menus.adNotifierContainer.activeSelf);

		NewPersistentPlayerData.Instance.SetNoAds(true);
		Restart();
		Engine.Frame(100);
		Assert.False(Menus.adNotifierContainer.activeSelf);
	}

	[Fact]
	public void NoticeBarRunsDownUnpausedOnlyThenPlaysVideoUnlessNoAds(){
		RectTransform bar = Menus.adNotifierIndicator.rectTransform;
		// The widths asserted below fit a 240 bar draining 80 per unpaused step: 200 after half a
		// step, 120 after one more, and zero after 1.5 more, when the video plays.
		Engine.Frame(59.5f);
		Engine.Frame(0.5f);
		Assert.Equal(200, bar.sizeDelta.x);
		Run("GameMenusDirectorScript SetPauseMenuVisible true");
		Engine.Frame(1);
		Run("GameMenusDirectorScript SetPauseMenuVisible false", "GameMenusDirectorScript PauseAds");
		Engine.Frame(1);
		Assert.Equal(200, bar.sizeDelta.x);
		Run("GameMenusDirectorScript UnpauseAds");
		Engine.Frame(1);
		Assert.Equal(120, bar.sizeDelta.x);
		Engine.Frame(1.5f);
		Engine.Frame(0);
		Assert.False(Menus.adNotifierContainer.activeSelf);
		Assert.Equal(1, Printed("Ad SDK: skippable video shown"));

		Engine.Frame(116.5f);
		Engine.Frame(1);
		Assert.Equal(240 - 80, bar.sizeDelta.x);
		NewPersistentPlayerData.Instance.SetNoAds(true);
		Engine.Frame(3);
		Engine.Frame(0);
		Assert.False(Menus.adNotifierContainer.activeSelf);
		Assert.Equal(1, Printed("Ad SDK: skippable video shown"));
	}
}
