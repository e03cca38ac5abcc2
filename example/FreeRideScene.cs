/*
 * Builds the free-ride scene in code and then runs text commands on it, one per input line. Build
 * makes one GameObject per listed script type, named after the type. Reflection then fills each
 * empty public field with a fresh object. Links that field names cannot supply are set by hand,
 * panels are hidden, and one zero-length frame runs Awake and Start. Build, Script<T> and Command
 * all share Engine's object list and look objects up by name, so a script is reachable only while
 * its object is active and keeps its type's name. Main loops over standard input until it ends or
 * a scene other than FreeRide loads.
 */
using System;
using System.Linq;
using System.Reflection;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for the free-ride scene: builds it from the project's classes as the
/// scene file would hold them, and runs typed commands on it.
/// </summary>
public static class FreeRideScene {
	public const string SceneName = "FreeRide";

	/// <summary>
	/// Each type's object carries the type's name, which is how Script&lt;T&gt; and a command's
	/// first word find it.
	/// </summary>
	private static readonly Type[] scripts = {
		typeof(GameMenusDirectorScript), typeof(FreeRideGameplayDirector), typeof(FreeRideLocalizator),
		typeof(GUISpeedometrBehavior), typeof(DriveControllerScript), typeof(GameplayDirector),
		typeof(PlayerCarBehavior), typeof(AudioSourceObject), typeof(AnalyticsDirector), typeof(IAPDirector),
		typeof(AdToAppDemoGUI), typeof(TimeRacingGameplayDirector), typeof(TrialRacingGameplayDirector)
	};
	/// <summary>
	/// Empty fields of only these component types get a new object; fields of other types stay
	/// null.
	/// </summary>
	private static readonly Type[] components = { typeof(Text), typeof(Image), typeof(Camera), typeof(AudioSource) };

	/// <summary>Builds the scene, one object per script, and runs its first frame.</summary>
	public static void Build(){
		foreach(Type type in scripts){
			Component script = new GameObject(type.Name).AddComponent(type);
			// Each empty public field for a scene object gets a new object named after the field.
			foreach(FieldInfo field in type.GetFields().Where(f => f.GetValue(script) == null)){
				Type fieldType = field.FieldType;
				if(fieldType == typeof(GameObject)){
					field.SetValue(script, new GameObject(field.Name));
				}else if(fieldType == typeof(AudioClip)){
					field.SetValue(script, new AudioClip{ name = field.Name });
				}else if(components.Contains(fieldType)){
					field.SetValue(script, new GameObject(field.Name).AddComponent(fieldType));
				}
			}
		}

		// Runs after every script object exists, since these links reach across scripts.
		FreeRideGameplayDirector director = Script<FreeRideGameplayDirector>();
		director.allStunts = new GameObject[8];
		for(int i = 0; i < director.allStunts.Length; i++){
			director.allStunts[i] = new GameObject("Stunt" + i);
			director.allStunts[i].AddComponent<FreeRideStuntBehavior>().thisStuntNum = i;
		}
		PlayerCarBehavior car = Script<PlayerCarBehavior>();
		// The second camera starts inactive, so ChangeCamera's first call, from index 0 to 1,
		// turns it on.
		car.cameras = new[]{ director.mainCamera, new GameObject("carCamera2").AddComponent<Camera>() };
		car.cameras[1].gameObject.SetActive(false);
		Script<GameplayDirector>().playerCar = car;

		GameMenusDirectorScript menus = Script<GameMenusDirectorScript>();
		menus.adNotifierIndicator.rectTransform.sizeDelta = new Vector2(240, 20);
		menus.showInGameAds = true;
		// Each field listed here must already hold an object, either from the loop above or from
		// the script itself, or SetActive throws.
		GameObject[] hidden = {
			menus.pauseMenuContainer, menus.inappShopContainer, menus.adNotifierContainer, menus.surprizeContainer,
			menus.prize1, menus.prize2, menus.prize3, menus.prize4, menus.prize5, menus.prize6,
			director.mainQuestProgressContainer, director.mainQuestCompleteContainer, menus.controlsContainer,
			menus.controlsHitsContainer, menus.speedometrContainer, menus.loadingContainer, menus.cashContainer,
			menus.socialButtonsContainer, menus.respawnNeedToWatchAdImage
		};
		foreach(GameObject panel in hidden){
			panel.SetActive(false);
		}
		// A zero-length frame calls Awake and then Start; Update also runs, but with deltaTime 0,
		// so nothing timed moves.
		Engine.Frame(0);
	}

	public static T Script<T>() where T : Component {
		// Throws if no active object bears the type's name, because Find returns null.
		return GameObject.Find(typeof(T).Name).GetComponent<T>();
	}

	/// <summary>
	/// `object method [value]` sends that message to the object, `wait seconds` runs frames of
	/// 0.1 s, `show` prints each active object's text.
	/// </summary>
	public static void Command(string line){
		// Splits into at most three words, so the value keeps inner spaces: "a B c d" gives the
		// value "c d".
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0){
			return;
		}
		// Looked up before the keywords are tested, so an object named wait or show can't be
		// reached by a command.
		GameObject target = GameObject.Find(words[0]);
		if(words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out float seconds)){
			// "wait 2.04" rounds 20.4 to 20 frames. Engine.Frame scales each 0.1 s by timeScale,
			// so waits during a pause pass no game time.
			for(int frame = 0; frame < Math.Round(seconds * 10); frame++){
				Engine.Frame(0.1f);
			}
		}else if(words[0] == "show"){
			foreach(Text text in UnityEngine.Object.FindObjectsOfType<Text>()){
				Console.WriteLine(text.name + ": " + text.text);
			}
		}else if(words.Length > 1 && target != null){
			// Without a third word null is sent; a method without parameters gets no argument.
			target.SendMessage(words[1], words.Length > 2 ? Value(words[2]) : null);
		}else{
			Console.WriteLine("Unknown command: " + line);
		}
	}

	private static object Value(string word){
		// Tries int first, then bool, else keeps the string: "100" gives 100, "true" gives true,
		// "Garage" and "1.5" stay strings.
		if(int.TryParse(word, out int number)){
			return number;
		}
		return bool.TryParse(word, out bool flag) ? flag : word;
	}

	public static void Main(){
		bool ended = false;
		// Any LoadScene reaches this handler: FreeRide is rebuilt, while another name stops the
		// loop after the current command.
		SceneManager.sceneLoaded += (scene, mode) => {
			if(scene.name == SceneName){
				Build();
			}else{
				Console.WriteLine("The scene " + scene.name + " is not part of this project; the run ends.");
				ended = true;
			}
		};
		Build();
		string line;
		while(!ended && (line = Console.ReadLine()) != null){
			Command(line);
		}
	}
}
