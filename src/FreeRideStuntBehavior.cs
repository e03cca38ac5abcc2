/*
 * A spinning stunt marker. Any trigger contact hides it and reports its index to the free-ride
 * director, which saves and rewards it.
 */
using UnityEngine;

public class FreeRideStuntBehavior : MonoBehaviour {
	public int thisStuntNum = 0;

	private float rotationSpeed = 60;

	void OnTriggerEnter(){
		gameObject.SetActive(false);
		FreeRideGameplayDirector.Instance.doneStunt(thisStuntNum);
	}

	void Start () {
		transform.Rotate(0, Random.Range(0, 180), 0);
	}
	
	void Update () {
		transform.Rotate(0, rotationSpeed * Time.deltaTime, 0);
	}
}
