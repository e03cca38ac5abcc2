/*
 * A singleton made when the class is first used chooses, per call, between Russian text handed in
 * by the caller and one built-in English phrase. The choice is made when a text is fetched, so
 * changing Application.systemLanguage later leaves texts already assigned to UI as they are. Each
 * numbered getter has its own phrase; the numbering has gaps, and 43 and 49 give the same "Pause".
 * GameObjectRuOrEng applies the same language test to two paired objects.
 */
using UnityEngine;

/// <summary>
/// Each GetTranslationN takes the scene's Russian text and returns it where the system language is
/// Russian, else its English text. The language is asked at each call.
/// </summary>
public class Localization {
	/// <summary>
	/// Needs no scene object, unlike the MonoBehaviour singletons that are set in Awake.
	/// </summary>
	public static Localization INSTANCE { get ; private set ; } = new Localization();

	private bool IsRussian(){
		// Every language other than Russian, English included, gets the English text.
		return Application.systemLanguage == SystemLanguage.Russian;
	}

	/// <summary>
	/// The Russian argument is passed through unchecked, so a Russian user sees exactly what the
	/// caller supplied.
	/// </summary>
	private string Translate(string ru, string eng){
		return IsRussian() ? ru : eng;
	}

	public string GetTranslation3(string ru){ return Translate(ru, "Tap the banner to get coins"); }
	public string GetTranslation23(string ru){ return Translate(ru, "Free ride"); }
	public string GetTranslation29(string ru){ return Translate(ru, "Remove ads"); }
	public string GetTranslation30(string ru){ return Translate(ru, "Surprise box"); }
	public string GetTranslation31(string ru){ return Translate(ru, "Watch a video to open it"); }
	public string GetTranslation32(string ru){ return Translate(ru, "Available prizes"); }
	public string GetTranslation33(string ru){ return Translate(ru, "Loading..."); }
	public string GetTranslation34(string ru){ return Translate(ru, "Drive around the map and find every stunt"); }
	public string GetTranslation36(string ru){ return Translate(ru, "Steer"); }
	public string GetTranslation37(string ru){ return Translate(ru, "Throttle"); }
	public string GetTranslation38(string ru){ return Translate(ru, "Brake / reverse"); }
	public string GetTranslation39(string ru){ return Translate(ru, "Handbrake"); }
	public string GetTranslation40(string ru){ return Translate(ru, "Change camera"); }
	public string GetTranslation41(string ru){ return Translate(ru, "Repair"); }
	public string GetTranslation42(string ru){ return Translate(ru, "Respawn"); }
	public string GetTranslation43(string ru){ return Translate(ru, "Pause"); }
	public string GetTranslation44(string ru){ return Translate(ru, "Ad soon"); }
	public string GetTranslation45(string ru){ return Translate(ru, "Watch a video to get coins"); }
	public string GetTranslation47(string ru){ return Translate(ru, "Quest completed!"); }
	public string GetTranslation48(string ru){ return Translate(ru, "km/h"); }
	public string GetTranslation49(string ru){ return Translate(ru, "Pause"); }
	public string GetTranslation50(string ru){ return Translate(ru, "Back to game"); }
	public string GetTranslation51(string ru){ return Translate(ru, "Restart"); }
	public string GetTranslation52(string ru){ return Translate(ru, "Garage"); }
	/// <summary>
	/// These prefixes end in a space because callers append the count, giving "Stunts left on the
	/// map: 8".
	/// </summary>
	public string GetTranslation81(string ru){ return Translate(ru, "Stunts done: "); }
	public string GetTranslation82(string ru){ return Translate(ru, "Stunts left on the map: "); }

	/// <summary>Shows the object for the language and hides the other.</summary>
	public void GameObjectRuOrEng(GameObject ru, GameObject eng){
		// Reads the language twice; exactly one of the pair ends active as long as the setting
		// doesn't change between the calls.
		ru.SetActive(IsRussian());
		eng.SetActive(!IsRussian());
	}
}
