using UnityEngine;

/// <summary>
/// The trial race's clock; the race itself is in that mode's scene, not part of this project.
/// </summary>
public class TrialRacingGameplayDirector : MonoBehaviour {
	public static TrialRacingGameplayDirector Instance { get ; private set ; }

	public float raceTime;
	public float dropSeconds = 5;

	void Awake(){
		Instance = this;
	}

	void Update(){
		raceTime += Time.deltaTime;
	}

	public void DropFewSecondsTriggered(){
		raceTime = Mathf.Max(raceTime - dropSeconds, 0);
	}
}
