/*
 * Runs a free-ride level. At Start it hides stunt objects whose PlayerPrefs key marks them done,
 * counts them, shows how many remain, and cycles a random presentation camera every four seconds
 * until StartGame switches to the main camera. Each stunt reported through doneStunt is saved and
 * rewarded. When the count reaches totalStunts, all of the level's stunt keys are reset to 0 and
 * the larger reward is paid. Update counts down the display time of whichever quest panel is shown
 * and hides it at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeRideGameplayDirector : MonoBehaviour {
	public static FreeRideGameplayDirector Instance { get ; private set ; }

	private bool isPresCam = true;
	private float maxPresCamTime = 4f;
	private float currentPresCamTime;
	private int currentCamNum;

	public Text briefingNumOfStuntsText;
	public GameObject mainQuestProgressContainer;
	public GameObject mainQuestCompleteContainer;
	public Text mainQuestText;

	public Camera mainCamera;
	public Camera presCamera1;
	public Camera presCamera2;
	public Camera presCamera3;
	public Camera presCamera4;
	public Camera presCamera5;
	public Camera presCamera6;
	public Camera presCamera7;
	public Camera presCamera8;

	public int thisMissionNum;
	public int rewardForStunt = 100;
	public int rewardForAllStunts = 1000;

	public GameObject[] allStunts;
	public int totalStunts = 8;
	private int stuntsDone;

	/// <summary>
	/// One countdown is shared by both quest panels, and each doneStunt call sets it back to
	/// mainQuestContainerMaxLifetime (5 seconds).
	/// </summary>
	private float mainQuestContainerLifetime;
	private float mainQuestContainerMaxLifetime = 5f;

	/// <summary>
	/// Turns off every camera and its object, then turns on exactly one. Values 0–7 pick
	/// presCamera1–8, and any other value, such as the -1 from StartGame, picks the main camera.
	/// </summary>
	private void setCamera(int camNum){
		currentCamNum = camNum;

		mainCamera.enabled = false;
		mainCamera.gameObject.SetActive(false);

		presCamera1.enabled = false;
		presCamera1.gameObject.SetActive(false);

		presCamera2.enabled = false;
		presCamera2.gameObject.SetActive(false);

		presCamera3.enabled = false;
		presCamera3.gameObject.SetActive(false);

		presCamera4.enabled = false;
		presCamera4.gameObject.SetActive(false);

		presCamera5.enabled = false;
		presCamera5.gameObject.SetActive(false);

		presCamera6.enabled = false;
		presCamera6.gameObject.SetActive(false);

		presCamera7.enabled = false;
		presCamera7.gameObject.SetActive(false);

		presCamera8.enabled = false;
		presCamera8.gameObject.SetActive(false);

		switch(camNum){

			case 0:
				presCamera1.gameObject.SetActive(true);
				presCamera1.enabled = true;

				break;
			case 1:
				presCamera2.gameObject.SetActive(true);
				presCamera2.enabled = true;

				break;

			case 2:
				presCamera3.gameObject.SetActive(true);
				presCamera3.enabled = true;

				break;

			case 3:
				presCamera4.gameObject.SetActive(true);
				presCamera4.enabled = true;

				break;

			case 4:
				presCamera5.gameObject.SetActive(true);
				presCamera5.enabled = true;

				break;

			case 5:
				presCamera6.gameObject.SetActive(true);
				presCamera6.enabled = true;

				break;

			case 6:
				presCamera7.gameObject.SetActive(true);
				presCamera7.enabled = true;

				break;

			case 7:
				presCamera8.gameObject.SetActive(true);
				presCamera8.enabled = true;

				break;

			default:
				mainCamera.gameObject.SetActive(true);
				mainCamera.enabled = true;
				break;
		}
	}

	public void StartGame(){
		isPresCam = false;
		setCamera(-1);
	}

	/// <summary>
	/// numOfStunt is the index written into the PlayerPrefs key. Example: with 8 stunts and 7
	/// already done, the next call makes stuntsDone 8. The done flags for indices 0–7 are then set
	/// back to 0 instead of the eighth being written, so the whole set is active again on the next
	/// load.
	/// </summary>
	public void doneStunt(int numOfStunt){
		stuntsDone++;

		if(stuntsDone == totalStunts){//Rewarding player for all stunts 

			for(int i = 0; i < totalStunts; i++){
				PlayerPrefs.SetInt("freeRide" + thisMissionNum + "Stunt" + i + "Done", 0);//Reset PlayerPrefs
			}
			PlayerPrefs.Save();

			if(mainQuestProgressContainer.activeSelf){
				mainQuestProgressContainer.SetActive(false);
			}

			mainQuestCompleteContainer.SetActive(true);

			mainQuestContainerLifetime = mainQuestContainerMaxLifetime;

			GameMenusDirectorScript.Instance.RewardPlayerWithQuestComplete(rewardForAllStunts);
		}else{//Rewarding player for one stunt

			PlayerPrefs.SetInt("freeRide" + thisMissionNum + "Stunt" + numOfStunt + "Done", 1);
			mainQuestText.text = Localization.INSTANCE.GetTranslation81("Трюков пройдено: ") + stuntsDone + "/" + totalStunts;

			mainQuestProgressContainer.SetActive(true);

			mainQuestContainerLifetime = mainQuestContainerMaxLifetime;


			PlayerPrefs.Save();
			GameMenusDirectorScript.Instance.RewardPlayerWithQuestProgress(rewardForStunt);
		}
	}

	void Start () {
		// Assumes allStunts has at least totalStunts entries, where entry i is the stunt whose
		// thisStuntNum is i, because that number forms the same key in doneStunt.
		for(int i = 0; i < totalStunts; i++){
			if(PlayerPrefs.GetInt("freeRide" + thisMissionNum + "Stunt" + i + "Done") == 1){
				allStunts[i].SetActive(false);
				stuntsDone++;
			}
		}
		briefingNumOfStuntsText.text = Localization.INSTANCE.GetTranslation82("На карте осталось трюков: ") + (totalStunts - stuntsDone);
		
		setCamera(Random.Range(0, 8));

		AnalyticsDirector.Instance.StartFreeRide();

	}

	void Awake(){
		Instance = this;
	}

	/// <summary>
	/// The progress panel is checked first. The complete panel counts down only while the progress
	/// panel is hidden, and doneStunt hides the progress panel before showing the complete one.
	/// </summary>
	void Update () {
		if(mainQuestProgressContainer.activeSelf){
			if(mainQuestContainerLifetime > 0){
				mainQuestContainerLifetime -= Time.deltaTime;
			}else{
				mainQuestProgressContainer.SetActive(false);
			}
		}else{
			if(mainQuestCompleteContainer.activeSelf){
				if(mainQuestContainerLifetime > 0){
					mainQuestContainerLifetime -= Time.deltaTime;
				}else{
					mainQuestCompleteContainer.SetActive(false);
				}
			}
		}

		if(isPresCam){
			UpdateCams();
		}
	}

	private void UpdateCams(){
		currentPresCamTime += Time.deltaTime;

		if(currentPresCamTime >= maxPresCamTime){

			currentPresCamTime = 0;

			// Rerolls until the index differs from the current one, so the view always changes.
			// The range 0–7 never yields the main camera.
			int nextCamNum = currentCamNum;

			while(nextCamNum == currentCamNum){
				nextCamNum = Random.Range(0, 8);
			}

			setCamera(nextCamNum);
		}
		
	}
}
