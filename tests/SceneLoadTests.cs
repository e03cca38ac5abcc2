/*
 * Checks that DontDestroySingleton survives a Garage load with its fields intact, and that a paid
 * ad removal after a restart plays the reward sound once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>What must hold once a scene is loaded again.</summary>
public class SceneLoadTests : SceneTest {
	[Fact]
	public void Job22_GarageSingletonSurvivesLoadsAndKeepsTheChoice(){
		DontDestroySingleton first = new GameObject("DontDestroySingleton").AddComponent<DontDestroySingleton>();
		Engine.Frame(0);
		first.spawnCarIndex = 3;
		first.garageSceneLoadCounter = 2;

		SceneManager.LoadScene("Garage");
		// The second instance, created after the load, must be the one removed, leaving the first
		// as the only object and as Instance.
		new GameObject("DontDestroySingleton").AddComponent<DontDestroySingleton>();
		Engine.Frame(0);

		Assert.Same(first, Assert.Single(Object.FindObjectsOfType<DontDestroySingleton>()));
		Assert.Same(first, DontDestroySingleton.Instance);
		Assert.Equal(3, DontDestroySingleton.Instance.spawnCarIndex);
		Assert.Equal(2, DontDestroySingleton.Instance.garageSceneLoadCounter);
	}

	[Fact]
	public void PaidPurchaseAfterRestartPlaysRewardSoundOnce(){
		Restart();
		Store.paysInTest = true;
		Run("GameMenusDirectorScript TapOnRemoveAdsForRealMoney");

		Assert.Equal(1, Printed("Sound: rewardSound"));
	}
}
