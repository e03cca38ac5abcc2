/*
 * Holds five drive input flags in one live copy of the script. Every setter first hides the
 * controls hints panel, so the first input of any kind dismisses the hints. Awake stores the most
 * recently woken copy in a static field, and the properties read and write that copy's fields
 * rather than their own.
 */
using UnityEngine;

public class DriveControllerScript : MonoBehaviour {
	public delegate void MyEvent();
	public event MyEvent onCameraChange;

	public static DriveControllerScript instance;

	private bool leftSteer;
	private bool rightSteer;
	private bool throttle;
	private bool theReverse;
	private bool handBreak;
	public bool LeftSteer{
		get{
			return instance.leftSteer;
		}
		set{
			GameMenusDirectorScript.Instance.HideControlsHintsContainer();
			instance.leftSteer = value;
		}
	}
	public bool RightSteer{
		get{
			return instance.rightSteer;
		}
		set{
			GameMenusDirectorScript.Instance.HideControlsHintsContainer();
			instance.rightSteer = value;
		}
	}

	public bool Throttle{
		get{
			return instance.throttle;
		}
		set{
			GameMenusDirectorScript.Instance.HideControlsHintsContainer();
			instance.throttle = value;
		}
	}

	public bool Reverse{
		get{
			return instance.theReverse;
		}
		set{
			GameMenusDirectorScript.Instance.HideControlsHintsContainer();
			instance.theReverse = value;
		}
	}

	public bool HandBreak{
		get{
			return instance.handBreak;
		}
		set{
			GameMenusDirectorScript.Instance.HideControlsHintsContainer();
			instance.handBreak = value;
		}
	}

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Hides the hints as well, then raises onCameraChange only if something has subscribed; with
	/// no listener, a press only hides the hints.
	/// </summary>
	public void changeCamera(){
		GameMenusDirectorScript.Instance.HideControlsHintsContainer();
		if(onCameraChange != null){
			onCameraChange();
		}
	}
}
