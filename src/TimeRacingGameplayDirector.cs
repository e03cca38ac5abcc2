using UnityEngine;

/// <summary>
/// The time race's clock; the race itself is in that mode's scene, not part of this project.
/// </summary>
public class TimeRacingGameplayDirector : MonoBehaviour {
	public static TimeRacingGameplayDirector Instance { get ; private set ; }

	public float timeLeft = 60;
	public float secondChanceSeconds = 15;

	void Awake(){
		Instance = this;
	}

	void Update(){
		timeLeft = Mathf.Max(timeLeft - Time.deltaTime, 0);
	}

	public void SecondChanceTriggered(){
		timeLeft += secondChanceSeconds;
	}
}
