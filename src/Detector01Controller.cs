/*
 * Sets a static flag when any ball tag enters this trigger; Detector02Controller clears it after a
 * score.
 */
using UnityEngine;

public class Detector01Controller : MonoBehaviour {

	public static bool isDetected01 = false;
	
    void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "Ball01" || other.collider.tag == "Ball02" || other.collider.tag == "Ball03")
        {
            Detector01Controller.isDetected01 = true;
        }
    }
}
