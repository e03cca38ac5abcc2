using UnityEngine;

public class DontDestroySingleton : MonoBehaviour {

	private static DontDestroySingleton instance;
	public static DontDestroySingleton Instance { get ; private set ; }

	public int spawnCarIndex;
	public Color spawnCarColor;
	public int spawnCarColorIndex;
	public int garageSceneLoadCounter = 0;
	public int gameplaySceneLoadCounter = 0;

	/// <summary>
	/// Runs on every instance, so the last one woken becomes Instance and each copy survives scene
	/// loads.
	/// </summary>
	void Awake(){
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
