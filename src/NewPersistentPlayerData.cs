using UnityEngine;

/// <summary>
/// The player's cash and the no-ads flag, kept in PlayerPrefs and saved at once.
/// </summary>
public class NewPersistentPlayerData {
	public static NewPersistentPlayerData Instance { get ; private set ; } = new NewPersistentPlayerData();

	private const int noAdsPrice = 10000;
	private const int unskippableAdReward = 200;

	public int GetPlayerCash(){
		return PlayerPrefs.GetInt("playerCash");
	}

	public void RewardPlayerWithCash(int cash){
		SetPlayerCash(GetPlayerCash() + cash);
	}

	public void RewardPlayerWithUnskippableAd(){
		RewardPlayerWithCash(unskippableAdReward);
	}

	public bool GetNoAds(){
		return PlayerPrefs.GetInt("noAds") == 1;
	}

	public void SetNoAds(bool value){
		PlayerPrefs.SetInt("noAds", value ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>With at least the price in cash, takes it and removes ads; else changes nothing.</summary>
	public bool BuyNoAdsForCash(){
		if(GetPlayerCash() < noAdsPrice){
			return false;
		}
		SetPlayerCash(GetPlayerCash() - noAdsPrice);
		SetNoAds(true);
		return true;
	}

	private void SetPlayerCash(int cash){
		PlayerPrefs.SetInt("playerCash", cash);
		PlayerPrefs.Save();
	}
}
