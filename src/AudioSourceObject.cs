/*
 * Plays each of four assigned clips once through one shared AudioSource, so sounds can overlap.
 * Awake stores the instance in a static field so other scripts can reach it.
 */
using UnityEngine;

public class AudioSourceObject : MonoBehaviour {
	public static AudioSourceObject instance;

	public AudioSource audioSource;
	public AudioClip clickForwardSound;
	public AudioClip clickBackSound;
	public AudioClip notificationSound;
	public AudioClip rewardSound;

	void Awake(){
		instance = this;
	}

	public void PlayClickForwardSound(){
		audioSource.PlayOneShot(clickForwardSound);
	}

	public void PlayClickBackSound(){
		audioSource.PlayOneShot(clickBackSound);
	}

	public void PlayNotificationSound(){
		audioSource.PlayOneShot(notificationSound);
	}

	public void PlayRewardSound(){
		audioSource.PlayOneShot(rewardSound);
	}
}
