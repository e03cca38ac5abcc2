/*
 * Shows speed and gear in two UI texts. Speed is shown without its sign, so -40 while reversing
 * reads as 40.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUISpeedometrBehavior : MonoBehaviour {
	public static GUISpeedometrBehavior Instance { get ; private set ; }

	public Text speedometrText;
	public Text gearText;

	void Awake () {
		Instance = this;
	}

	public void UpdateSpeedometr(int currentSpeedKmph, int currentGear){
		speedometrText.text = Mathf.Abs(currentSpeedKmph) + "";
		gearText.text = currentGear + "";
	}
}
