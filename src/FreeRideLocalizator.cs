/*
 * Translates the free-ride scene's UI once, at Start. Each Text's current text, as set in the
 * scene, is passed to a numbered Localization lookup and replaced by the result. Each pair of
 * language-specific button objects is then handed to GameObjectRuOrEng.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeRideLocalizator : MonoBehaviour {

	public Text titleText;
	public Text descriptionText;
	public Text hintLeftRightText;
	public Text hintThrottleText;
	public Text hintBrakeText;
	public Text hintHandBrakeText;
	public Text hintChangeCameraText;
	public Text hintRepairText;
	public Text hintRespawnText;
	public Text hintPauseText;
	public Text adSoonText;
	public Text adDescriptionText;


	/// <summary>
	/// These labels belong to the shared panels (pause, shop, surprise box, loading, banner) and
	/// are translated in the same Start pass as the briefing and hints.
	/// </summary>
	public Text questCompletedText;
	public Text speedometrSignatureText;
	public Text pauseTitleText;
	public Text pauseBackToGameButtonText;
	public Text pauseRestartButtonText;
	public Text pauseGarageButtonText;
	public Text cashShopTitleText;
	public Text surprizeContainerTitle1Text;
	public Text surprizeContainerTitle2Text;
	public Text availablePrizesTitleText;
	public Text surprizeRemoveAdsText;
	public Text loadingText;
	public Text bannerHintText;

	/// <summary>
	/// Each Ru/Eng pair holds two variants of one button, and both objects of a pair are passed
	/// together to Localization.GameObjectRuOrEng.
	/// </summary>
	public GameObject briefingBackButtonRu;
	public GameObject briefingBackButtonEng;

	public GameObject briefingPlayButtonRu;
	public GameObject briefingPlayButtonEng;

	public GameObject vkButtonRu;
	public GameObject vkButtonEng;

	public GameObject removeAdsButtonRu;
	public GameObject removeAdsButtonEng;

	public GameObject inappShopBackButtonRu;
	public GameObject inappShopBackButtonEng;

	public GameObject surprizeBackButtonRu;
	public GameObject surprizeBackButtonEng;

	public GameObject openSurprizeBoxButtonRu;
	public GameObject openSurprizeBoxButtonEng;

	// Use this for initialization
	void Start () {
		// Every field must be assigned in the scene. Otherwise Start throws at the first null
		// reference, and the labels and buttons after it stay as they are.
		titleText.text = Localization.INSTANCE.GetTranslation23(titleText.text);
		descriptionText.text = Localization.INSTANCE.GetTranslation34(descriptionText.text);
		hintLeftRightText.text = Localization.INSTANCE.GetTranslation36(hintLeftRightText.text);
		hintThrottleText.text = Localization.INSTANCE.GetTranslation37(hintThrottleText.text);
		hintBrakeText.text = Localization.INSTANCE.GetTranslation38(hintBrakeText.text);
		hintHandBrakeText.text = Localization.INSTANCE.GetTranslation39(hintHandBrakeText.text);
		hintChangeCameraText.text = Localization.INSTANCE.GetTranslation40(hintChangeCameraText.text);
		hintRepairText.text = Localization.INSTANCE.GetTranslation41(hintRepairText.text);
		hintRespawnText.text = Localization.INSTANCE.GetTranslation42(hintRespawnText.text);
		hintPauseText.text = Localization.INSTANCE.GetTranslation43(hintPauseText.text);
		adSoonText.text = Localization.INSTANCE.GetTranslation44(adSoonText.text);
		adDescriptionText.text = Localization.INSTANCE.GetTranslation45(adDescriptionText.text);
		questCompletedText.text = Localization.INSTANCE.GetTranslation47(questCompletedText.text);
		speedometrSignatureText.text = Localization.INSTANCE.GetTranslation48(speedometrSignatureText.text);

		pauseTitleText.text = Localization.INSTANCE.GetTranslation49(pauseTitleText.text);
		pauseBackToGameButtonText.text = Localization.INSTANCE.GetTranslation50(pauseBackToGameButtonText.text);
		pauseRestartButtonText.text = Localization.INSTANCE.GetTranslation51(pauseRestartButtonText.text);
		pauseGarageButtonText.text = Localization.INSTANCE.GetTranslation52(pauseGarageButtonText.text);
		// The lookup number is chosen per label, not by order. cashShopTitleText and
		// surprizeRemoveAdsText below both go through GetTranslation29, each with its own text.
		cashShopTitleText.text = Localization.INSTANCE.GetTranslation29(cashShopTitleText.text);
		surprizeContainerTitle1Text.text = Localization.INSTANCE.GetTranslation30(surprizeContainerTitle1Text.text);
		surprizeContainerTitle2Text.text = Localization.INSTANCE.GetTranslation31(surprizeContainerTitle2Text.text);
		availablePrizesTitleText.text = Localization.INSTANCE.GetTranslation32(availablePrizesTitleText.text);
		surprizeRemoveAdsText.text = Localization.INSTANCE.GetTranslation29(surprizeRemoveAdsText.text);
		loadingText.text = Localization.INSTANCE.GetTranslation33(loadingText.text);
		bannerHintText.text = Localization.INSTANCE.GetTranslation3(bannerHintText.text);


		// Buttons are handled after all Text labels, one call per pair, in the same order as the
		// fields are declared.
		Localization.INSTANCE.GameObjectRuOrEng(briefingBackButtonRu, briefingBackButtonEng);
		Localization.INSTANCE.GameObjectRuOrEng(briefingPlayButtonRu, briefingPlayButtonEng);
		Localization.INSTANCE.GameObjectRuOrEng(vkButtonRu, vkButtonEng);
		Localization.INSTANCE.GameObjectRuOrEng(removeAdsButtonRu, removeAdsButtonEng);
		Localization.INSTANCE.GameObjectRuOrEng(inappShopBackButtonRu, inappShopBackButtonEng);
		Localization.INSTANCE.GameObjectRuOrEng(surprizeBackButtonRu, surprizeBackButtonEng);
		Localization.INSTANCE.GameObjectRuOrEng(openSurprizeBoxButtonRu, openSurprizeBoxButtonEng);
	}
}
