using UnityEngine;

public class GameplayDirector : MonoBehaviour {
	public static GameplayDirector Instance { get ; private set ; }

	public PlayerCarBehavior playerCar;

	private Vector3 carStartPosition;
	private Vector3 carStartAngles;

	void Awake(){
		Instance = this;
		// Game time runs at the start, also when the scene is loaded again from the pause menu.
		Time.timeScale = 1;
	}

	void Start(){
		carStartPosition = playerCar.transform.position;
		carStartAngles = playerCar.transform.eulerAngles;
	}

	public void SetGameplayPause(bool value){
		Time.timeScale = value ? 0 : 1;
	}

	public void RespawnPlayerCar(){
		playerCar.transform.position = carStartPosition;
		playerCar.transform.eulerAngles = carStartAngles;
		playerCar.speed = 0;
	}

	/// <summary>Sets the car back on its wheels where it stands, keeping its heading.</summary>
	public void RepairPlayerCar(){
		playerCar.transform.eulerAngles = new Vector3(0, playerCar.transform.eulerAngles.y, 0);
		playerCar.speed = 0;
	}
}
