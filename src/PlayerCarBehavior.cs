using UnityEngine;

/// <summary>
/// The player's car, without physics: drives its transform from DriveControllerScript's input,
/// reports speed and gear to the speedometer, and switches cameras on onCameraChange.
/// </summary>
public class PlayerCarBehavior : MonoBehaviour {
	public float topSpeed = 50;
	public float topReverseSpeed = 10;
	public float acceleration = 8;
	public float braking = 20;
	public float rollingDrag = 3;
	public float steerDegreesPerSecond = 60;

	/// <summary>The first is the scene's main camera.</summary>
	public Camera[] cameras;

	/// <summary>Meters per second, negative while reversing.</summary>
	public float speed;

	private int currentCamera;

	void Start(){
		DriveControllerScript.instance.onCameraChange += ChangeCamera;
	}

	void Update(){
		DriveControllerScript input = DriveControllerScript.instance;
		float deltaTime = Time.deltaTime;

		if(input.HandBreak){
			speed = 0;
		}else if(input.Throttle){
			speed = Mathf.Min(speed + acceleration * deltaTime, topSpeed);
		}else if(input.Reverse){
			// Brakes while still rolling forward, then reverses.
			speed = Mathf.Max(speed - (speed > 0 ? braking : acceleration) * deltaTime, -topReverseSpeed);
		}else{
			speed = Mathf.MoveTowards(speed, 0, rollingDrag * deltaTime);
		}

		if(speed != 0){
			float steer = (input.RightSteer ? 1 : 0) - (input.LeftSteer ? 1 : 0);
			transform.Rotate(0, steer * steerDegreesPerSecond * deltaTime, 0);
			transform.position += transform.forward * (speed * deltaTime);
		}

		int speedKmph = (int)(speed * 3.6f);
		GUISpeedometrBehavior.Instance.UpdateSpeedometr(speedKmph, speed < 0 ? -1 : 1 + speedKmph / 40);
	}

	private void ChangeCamera(){
		currentCamera = (currentCamera + 1) % cameras.Length;
		for(int i = 0; i < cameras.Length; i++){
			cameras[i].gameObject.SetActive(i == currentCamera);
			cameras[i].enabled = i == currentCamera;
		}
	}
}
