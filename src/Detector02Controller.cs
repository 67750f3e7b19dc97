/*
 * Scores a basket when a ball enters this trigger after Detector01Controller has flagged one. It
 * shows appreciation text and plays sounds, animates the basket, hit text and particles of the
 * first active level, adds 10 to the score and schedules resets. The first detector's flag is
 * cleared on each score, so a ball must pass both triggers in order to count again. Delayed Invoke
 * calls restore the score text, hide the hit text and stop the particles, while a coroutine moves
 * the appreciation text out and hides it.
 */
using UnityEngine;
using System.Collections;
using AIS;

public class Detector02Controller : MonoBehaviour {
	
	public GameObject hand;
	public GameObject level01;
	public GameObject level02;
	public GameObject level03;
	public GameObject level04;

    public GameObject timer;
	public AudioSource audioSource06;
	public AudioClip[] appreciationClip;
	public Transform basket01, basket02, basket03, basket04;
    public AudioClip ringSound;
    public Transform[] appreciationText;
    public Transform[] basketHitText;
    /// <summary>
    /// Static so that HideAppreciationText can find the text that was shown last.
    /// </summary>
    public static int randomNum;
    public TextMesh scoreText;
    public TextMesh scoreTextMesh;
	public TextMesh targetTextMesh;

    public GameObject basketHitEffect01;
    public GameObject basketHitEffect02;
    public GameObject basketHitEffect03;
    public GameObject basketHitEffect04;
	public AISAnimationCurve curve;
    private int numberOfHits;
    
	void Start() 
    {
		// Runs each basket's Normal clip at double speed before any hit plays it.
		basket01.animation["Normal"].speed = 2.0f;
		basket02.animation["Normal"].speed = 2.0f;
		basket03.animation["Normal"].speed = 2.0f;
		basket04.animation["Normal"].speed = 2.0f;
	}

    void ResetNumberOfHits()
    {
        numberOfHits = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        // Counts only when the first detector has fired since the last score, so both triggers
        // must be passed in order.
        if (Detector01Controller.isDetected01)
        {
            if (other.collider.gameObject.tag == "Ball01" || other.collider.gameObject.tag == "Ball02" || other.collider.gameObject.tag == "Ball03")
            {
				DisplayHintOrNot();
				
				// Appreciation text and voice appear only while time remains; the ring sound,
				// basket feedback and score below still apply at zero.
				if(AllButtonController.timerValue > 0.0f)
				{	
	                // Stops the old text before a new index is drawn, because randomNum still
	                // holds the previous index here.
	                Animation2D.StopAndRemoveAllAnimations(appreciationText[randomNum]);
	                // The integer Random.Range excludes its upper bound, so the index is 0 to 4,
	                // and appreciationText and appreciationClip need at least five entries.
	                randomNum = Random.Range(0, 5);
	                appreciationText[randomNum].gameObject.SetActive(true);
	                StartCoroutine(ShowAppreciationText(randomNum));
					
	                if (AllButtonController.sound == 1)
	                {
						// Stopping first restarts the voice cleanly if an earlier clip is still
						// playing.
						audioSource06.Stop();
	                    audioSource06.clip = appreciationClip[randomNum];
						audioSource06.Play();
	                }
				}
					
                if (AllButtonController.sound == 1)
                {
                    SoundPlayer.Play2DSound(ringSound, 1.0f);
                }
				
                // Only the first active level in this order gets feedback; each level uses its own
                // hit text index and start height.
                if (level01.activeInHierarchy == true)
                {
					basket01.animation.Play("Normal");
					
					Animation2D.StopAndRemoveAllAnimations(basketHitText[0]);
	                basketHitText[0].gameObject.SetActive(true);
					// Resetting position and scale undoes an interrupted pulse before a new pulse
					// from 0.05 towards 0.06 starts.
					basketHitText[0].localPosition = new Vector3(0.0f, 12.7f, -8.0f);
					basketHitText[0].localScale = new Vector3(0.05f, 0.05f, 1.0f);	

					Animation2D.DoAnimate(basketHitText[0], new Vector3(0.06f, 0.06f, 1.0f), Animation2D.AnimationMode.Pulse, true, 0.0f, curve, 0.2f, Vector3.one);

                    basketHitEffect01.GetComponent<ParticleSystem>().Play();
                }

                else if (level02.activeInHierarchy == true)
                {
					basket02.animation.Play("Normal");

					Animation2D.StopAndRemoveAllAnimations(basketHitText[1]);
	                basketHitText[1].gameObject.SetActive(true);
					basketHitText[1].localPosition = new Vector3(0.0f, 5.5f, -8.0f);
					basketHitText[1].localScale = new Vector3(0.05f, 0.05f, 1.0f);	
					Animation2D.DoAnimate(basketHitText[1], new Vector3(0.06f, 0.06f, 1.0f), Animation2D.AnimationMode.Pulse, true, 0.0f, curve, 0.2f, Vector3.one);

                    basketHitEffect02.GetComponent<ParticleSystem>().Play();                    
                }

                else if (level03.activeInHierarchy == true)
                {
					basket03.animation.Play("Normal");

					Animation2D.StopAndRemoveAllAnimations(basketHitText[2]);
	                basketHitText[2].gameObject.SetActive(true);
					basketHitText[2].localPosition = new Vector3(0.0f, 13.5f, -8.0f);
					basketHitText[2].localScale = new Vector3(0.05f, 0.05f, 1.0f);	
					Animation2D.DoAnimate(basketHitText[2], new Vector3(0.06f, 0.06f, 1.0f), Animation2D.AnimationMode.Pulse, true, 0.0f, curve, 0.2f, Vector3.one);

                    basketHitEffect03.GetComponent<ParticleSystem>().Play();
                }

                else if (level04.activeInHierarchy == true)
                {
					basket04.animation.Play("Normal");

					Animation2D.StopAndRemoveAllAnimations(basketHitText[3]);
	                basketHitText[3].gameObject.SetActive(true);
					basketHitText[3].localPosition = new Vector3(0.0f, 12.5f, -8.0f);
					basketHitText[3].localScale = new Vector3(0.05f, 0.05f, 1.0f);	
					Animation2D.DoAnimate(basketHitText[3], new Vector3(0.06f, 0.06f, 1.0f), Animation2D.AnimationMode.Pulse, true, 0.0f, curve, 0.2f, Vector3.one);

                    basketHitEffect04.GetComponent<ParticleSystem>().Play();

                }

                // After this, another pass through this trigger scores nothing until the first
                // detector fires again.
                Detector01Controller.isDetected01 = false;


                PlayerController.score += 10;
                // The text grows to size 1.2 and turns green; Invoke finds the reset methods by
                // their name strings, so renaming those methods means changing these strings too.
                scoreTextMesh.text = "" + PlayerController.score;
                scoreText.characterSize = 1.2f;
                scoreText.color = Color.green;
                Invoke("ResetText", 0.5f);
                Invoke("ResetBasketHitText", 0.5f);
                // The particles stop 0.1 seconds before the hit text hides.
                Invoke("ResetBasketHitEffect", 0.4f);
            }
        }
    }

    /// <summary>
    /// Bumps the text towards x 5 and then x 10, waiting 0.4 seconds after each 0.3-second
    /// animation. It then returns the text to the origin and deactivates it, about 0.8 seconds in
    /// all.
    /// </summary>
    IEnumerator ShowAppreciationText(int random_no)
    {
		Animation2D.DoAnimate(appreciationText[random_no], new Vector3(5.0f, 0.0f, 1.0f), Animation2D.AnimationMode.Bump, false, 0.0f, curve, 0.3f, Vector3.one);

		yield return new WaitForSeconds(0.4f);

		Animation2D.DoAnimate(appreciationText[random_no], new Vector3(10.0f, 0.0f, 1.0f), Animation2D.AnimationMode.Bump, false, 0.0f, curve, 0.3f, Vector3.one);

		yield return new WaitForSeconds(0.4f);

	    appreciationText[random_no].localPosition = new Vector3(0.0f, 0.0f, 1.0f);
        appreciationText[random_no].gameObject.SetActive(false);
	}

    /// <summary>
    /// Undoes the enlarged green score text.
    /// </summary>
    void ResetText()
    {
        scoreText.characterSize = 1.0f;
        scoreText.color = Color.white;
    }

    /// <summary>
    /// Picks the level in the same order as OnTriggerEnter, so it hides the text shown there unless
    /// the active level changed within the 0.5 seconds.
    /// </summary>
    void ResetBasketHitText()
    {
        if (level01.activeInHierarchy == true)
        {
			Animation2D.StopAndRemoveAllAnimations(basketHitText[0]);
	        basketHitText[0].localScale = new Vector3(0.05f, 0.05f, 1.0f);
	        basketHitText[0].gameObject.SetActive(false);
		}
        else if (level02.activeInHierarchy == true)
        {
			Animation2D.StopAndRemoveAllAnimations(basketHitText[1]);
	        basketHitText[1].localScale = new Vector3(0.05f, 0.05f, 1.0f);
	        basketHitText[1].gameObject.SetActive(false);
		}
        else if (level03.activeInHierarchy == true)
        {
            Animation2D.StopAndRemoveAllAnimations(basketHitText[2]);
	        basketHitText[2].localScale = new Vector3(0.05f, 0.05f, 1.0f);
	        basketHitText[2].gameObject.SetActive(false);
		}
        else if (level04.activeInHierarchy == true)
        {
            Animation2D.StopAndRemoveAllAnimations(basketHitText[3]);
	        basketHitText[3].localScale = new Vector3(0.05f, 0.05f, 1.0f);
	        basketHitText[3].gameObject.SetActive(false);
		}
    }

    /// <summary>
    /// Stops all four effects, whichever level started one.
    /// </summary>
    void ResetBasketHitEffect()
    {
        basketHitEffect01.GetComponent<ParticleSystem>().Stop();
        basketHitEffect02.GetComponent<ParticleSystem>().Stop();
        basketHitEffect03.GetComponent<ParticleSystem>().Stop();
        basketHitEffect04.GetComponent<ParticleSystem>().Stop();
    }

    /// <summary>
    /// Acts only until the GiveHint key exists: the first scored basket stores giveHint, reloads it
    /// and hides the hand, and later scores skip all of this.
    /// </summary>
    void DisplayHintOrNot()
    {
        if (!PlayerPrefs.HasKey("GiveHint"))
        {
            GameManager.StoreHintVar();
            GameManager.LoadHintVar();
            Animation2D.StopAndRemoveAllAnimations(hand.transform);
			
            if (hand.activeInHierarchy == true)
            {
                hand.SetActive(false);
            }
        }
    }
}
