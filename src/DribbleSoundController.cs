/*
 * Plays the dribble source when a ball-tagged collider hits this object and sound is on, keeping
 * the source muted for its first two seconds.
 */
using UnityEngine;
using System.Collections;

public class DribbleSoundController : MonoBehaviour 
{
	public AudioSource audiosource04;
	public AudioClip ballDribbleSound;

	void Awake () 
	{
		audiosource04.mute = true;
		StartCoroutine(Allow_basket_sound());
	}
	
	IEnumerator Allow_basket_sound()
	{
		// Collisions in these two seconds still call Play, but the sound stays silent.
		yield return new WaitForSeconds(2.0f);
		audiosource04.mute = false;
	}
	
    void OnCollisionEnter(Collision other)
    {
        if (other.collider.gameObject.tag == "Ball01" || other.collider.gameObject.tag == "Ball02" || other.collider.gameObject.tag == "Ball03")
        {
            if (AllButtonController.sound == 1)
            {
				audiosource04.Play();
            }
        }
    }
	
}
