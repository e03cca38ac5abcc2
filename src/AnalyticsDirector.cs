/*
 * Reports game events to Unity Analytics under fixed event names, and only TryLuck adds data (the
 * prize). Awake publishes the instance for callers.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsDirector : MonoBehaviour {
	public static AnalyticsDirector Instance { get ; private set ; }

	void Awake(){
		Instance = this;
	}

	public void StartFreeRide(){
		Analytics.CustomEvent("startFreeRide");
	}

	public void WatchLongUnskippableVideo(){
		Analytics.CustomEvent("watchLongUnskippableVideo");
	}

	public void WatchSkippableVideo(){
		Analytics.CustomEvent("watchSkippableVideo");
	}

	public void TryLuck(int prize){
		Analytics.CustomEvent("tryLuck", new Dictionary<string, object>{ { "prize", prize } });
	}
}
