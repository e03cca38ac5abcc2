using UnityEngine;

public class DontDestroySingleton : MonoBehaviour {

	public static DontDestroySingleton Instance { get ; private set ; }

	public int spawnCarIndex;
	public Color spawnCarColor;
	public int spawnCarColorIndex;
	public int garageSceneLoadCounter = 0;
	public int gameplaySceneLoadCounter = 0;

	/// <summary>
	/// The first copy becomes Instance and survives scene loads; a copy woken later destroys its own
	/// object, so the chosen car and the counters stay.
	/// </summary>
	void Awake(){
		if(Instance != null){
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
