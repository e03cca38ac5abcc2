// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.Analytics). Plain: no rendering, physics or input, only the members that the game's
// scripts call. Engine.Frame is the stand-in's own frame driver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, string name, IEnumerator routine)> coroutines = new List<(MonoBehaviour, string, IEnumerator)>();

		/// <summary>
		/// Awake for new scripts of active objects, then their Start, then Update on active objects,
		/// then each coroutine steps once.
		/// </summary>
		public static void Frame(float seconds){
			Time.deltaTime = seconds * Time.timeScale;
			List<MonoBehaviour> scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			// Awake runs here at the next Frame, unlike Unity, which calls it inside AddComponent
			// or when an object is created active.
			foreach(MonoBehaviour script in scripts.Where(s => !s.awoken)){
				script.awoken = true;
				script.Call("Awake");
			}
			foreach(MonoBehaviour script in scripts.Where(s => !s.started && s.enabled && objects.Contains(s.gameObject))){
				script.started = true;
				script.Call("Start");
			}
			foreach(MonoBehaviour script in scripts){
				if(script.enabled && script.gameObject.activeSelf && objects.Contains(script.gameObject)){
					script.Call("Update");
				}
			}
			foreach(var coroutine in coroutines.ToList()){
				if(coroutines.Contains(coroutine) && !coroutine.routine.MoveNext()){
					coroutines.Remove(coroutine);
				}
			}
		}
	}

	public class Object {
		public string name;

		public static void DontDestroyOnLoad(Object target){
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		/// <summary>The object leaves the scene at once; its scripts' OnDestroy runs.</summary>
		public static void Destroy(Object target){
			GameObject gameObject = (GameObject)target;
			// Removes the object at once, unlike Unity, which destroys it after the current
			// frame's update. A Component argument throws here, while Unity destroys just that
			// component.
			if(!Engine.objects.Remove(gameObject)){
				return;
			}
			Engine.coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
			foreach(MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().Where(s => s.awoken)){
				script.Call("OnDestroy");
			}
		}

		public static T[] FindObjectsOfType<T>(){
			return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name){
			this.name = name;
			transform = new Transform{ gameObject = this, name = name };
			Engine.objects.Add(this);
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public Component AddComponent(Type type){
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the method, public or not, on each script of the object, with the value where it
		/// takes one.
		/// </summary>
		public void SendMessage(string methodName, object value = null){
			bool received = false;
			foreach(MonoBehaviour script in components.OfType<MonoBehaviour>()){
				MethodInfo method = script.GetType().GetMethod(methodName, MonoBehaviour.anyInstance);
				if(method != null){
					received = true;
					method.Invoke(script, method.GetParameters().Length == 0 ? null : new[]{ value });
				}
			}
			if(!received){
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name){
			return Engine.objects.Find(o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal const BindingFlags anyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool awoken;
		internal bool started;

		internal object Call(string methodName){
			return GetType().GetMethod(methodName, anyInstance, null, Type.EmptyTypes, null)?.Invoke(this, null);
		}

		/// <summary>Steps once in each frame's coroutine phase, from the next one on; `yield return null` waits a frame.</summary>
		public void StartCoroutine(string methodName){
			// Calling the iterator runs none of its body, unlike Unity, where StartCoroutine runs
			// the body up to its first yield at once.
			Engine.coroutines.Add((this, methodName, (IEnumerator)Call(methodName)));
		}

		public void StopCoroutine(string methodName){
			Engine.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;

		/// <summary>The heading's direction on the ground.</summary>
		public Vector3 forward => new Vector3(Mathf.Sin(eulerAngles.y * Mathf.Deg2Rad), 0, Mathf.Cos(eulerAngles.y * Mathf.Deg2Rad));

		public void Rotate(float x, float y, float z){
			// Adds Euler angles and keeps the remainder, so a negative turn gives negative angles;
			// Unity composes rotations and always reports eulerAngles in 0 to 360.
			eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Rect rect => new Rect{ width = sizeDelta.x, height = sizeDelta.y };
	}

	public class Camera : Behaviour {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip){
			Debug.Log("Sound: " + clip.name);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Rect {
		public float width, height;
	}

	public struct Color {
		public float r, g, b, a;
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static int Abs(int value) => Math.Abs(value);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);

		public static float MoveTowards(float current, float target, float maxDelta){
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	/// <summary>Kept in a file in the working folder, so saved values are there at the next start.</summary>
	public static class PlayerPrefs {
		private const string path = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value){
			Values[key] = value;
		}

		public static void Save(){
			File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll(){
			Values.Clear();
			Save();
		}
	}

	public enum SystemLanguage { English, Russian }

	public static class Application {
		/// <summary>Russian where the environment's LANG starts with "ru"; a test may set it.</summary>
		public static SystemLanguage systemLanguage { get; set; } =
			(Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		/// <summary>
		/// A separate object from the GameObject's transform, unlike Unity, where an Image's
		/// rectTransform is its object's own transform.
		/// </summary>
		public RectTransform rectTransform { get; } = new RectTransform();
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager {
		private static Scene activeScene;

		/// <summary>Raised once a scene is loaded; whoever plays the engine's part builds it.</summary>
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then loads the scene.</summary>
		public static void LoadScene(string sceneName){
			// Unloads and raises sceneLoaded within the call, unlike Unity, which completes
			// LoadScene in the next frame.
			foreach(GameObject gameObject in Engine.objects.ToList()){
				if(!gameObject.kept){
					Object.Destroy(gameObject);
				}
			}
			activeScene = new Scene{ name = sceneName };
			Debug.Log("Scene loaded: " + sceneName);
			sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
		}

		public static Scene GetActiveScene() => activeScene;
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData = null){
			Debug.Log("Analytics: " + customEventName + (eventData == null ? "" : " " + string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value))));
		}
	}
}
