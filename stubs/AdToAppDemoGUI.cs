// Stand-in for the ad SDK's scene object: prints what it would show. A rewarded video counts as
// watched to its end, so the SDK's reward callback follows at once.
using UnityEngine;

public class AdToAppDemoGUI : MonoBehaviour {
	public static AdToAppDemoGUI Instance { get ; private set ; }

	void Awake(){
		Instance = this;
	}

	public void ShowBanner(){
		Debug.Log("Ad SDK: banner shown");
	}

	public void RemoveBanner(){
		Debug.Log("Ad SDK: banner removed");
	}

	public void ShowVideo(){
		Debug.Log("Ad SDK: skippable video shown");
	}

	public void ShowRewarded(){
		Debug.Log("Ad SDK: rewarded video shown");
		GameMenusDirectorScript.Instance.SDKRewardAd();
	}
}
