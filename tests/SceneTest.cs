using System;
using System.IO;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs and the example's freshly built scene, with what the
/// scene prints captured.
/// </summary>
public abstract class SceneTest {
	protected readonly StringWriter output = new StringWriter();

	protected SceneTest(){
		SceneManager.LoadScene("Empty");
		PlayerPrefs.DeleteAll();
		Application.systemLanguage = SystemLanguage.English;
		Store.paysInTest = false;
		Console.SetOut(output);
		FreeRideScene.Build();
	}

	protected static GameMenusDirectorScript Menus => GameMenusDirectorScript.Instance;
	protected static FreeRideGameplayDirector Director => FreeRideGameplayDirector.Instance;
	protected static int Cash => NewPersistentPlayerData.Instance.GetPlayerCash();

	/// <summary>Loads the scene again and builds it, as the start does on Restart.</summary>
	protected static void Restart(){
		Run("GameMenusDirectorScript TapOnLoadAnotherScene " + FreeRideScene.SceneName);
		FreeRideScene.Build();
	}

	protected static void Run(params string[] commands){
		foreach(string command in commands){
			FreeRideScene.Command(command);
		}
	}

	protected int Printed(string line){
		return output.ToString().Split(Environment.NewLine).Count(printed => printed == line);
	}

	protected static bool IsOn(Camera camera){
		return camera.enabled && camera.gameObject.activeSelf;
	}
}
