using UnityEngine;

/// <summary>
/// In-app purchases: asks the store, and grants what it paid for.
/// </summary>
public class IAPDirector : MonoBehaviour {
	public static IAPDirector Instance { get ; private set ; }

	public enum ConsumableID { NO_ADS }

	public delegate void Action(int howMuch);
	public static event Action Rewarded;

	void Awake(){
		Instance = this;
	}

	public void BuyConsumable(ConsumableID id){
		if(!Store.Buy(id.ToString())){
			Debug.Log("Purchase of " + id + " not paid: nothing granted");
			return;
		}
		NewPersistentPlayerData.Instance.SetNoAds(true);
		if(Rewarded != null){
			Rewarded(0);
		}
	}
}
