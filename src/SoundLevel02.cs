/*
 * When the object wakes with sound set to 1, plays the background clip on audioSource01 after a
 * 1.5-second delay.
 */
using UnityEngine;

public class SoundLevel02 : MonoBehaviour {
	public AudioSource audioSource01;
	public AudioSource audioSource03;
	public AudioClip audioClipBG;
	public bool isTimerSound = false;

	void Awake() 
	{
        if (AllButtonController.sound == 1)
        {
            audioSource01.clip = audioClipBG;
			audioSource01.PlayDelayed(1.5f);
    	}
	}


}
