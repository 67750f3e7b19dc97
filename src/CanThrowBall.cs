/*
 * Tracks which of the three tagged balls are inside this trigger volume. A per-ball static flag is
 * set true while that ball stays inside and false when it leaves.
 */
using UnityEngine;

public class CanThrowBall : MonoBehaviour {

	public static bool canThrowBall01 = true;
	public static bool canThrowBall02 = true;
	public static bool canThrowBall03 = true;

    void OnTriggerStay(Collider other)
    {
        if (other.collider.gameObject.tag == "Ball01")
        {
            CanThrowBall.canThrowBall01 = true;
        }
        
		if (other.collider.gameObject.tag == "Ball02")
		{
			CanThrowBall.canThrowBall02 = true;
		}

		if (other.collider.gameObject.tag == "Ball03")
		{
			CanThrowBall.canThrowBall03 = true;
		}
    }

	/// <summary>
	/// The flags start true, so a ball counts as throwable until it first leaves the volume.
	/// </summary>
	void OnTriggerExit(Collider other)
    {
        if (other.collider.gameObject.tag == "Ball01")
        {
            CanThrowBall.canThrowBall01 = false;
        }
        
		if (other.collider.gameObject.tag == "Ball02")
		{
			CanThrowBall.canThrowBall02 = false;
		}

		if (other.collider.gameObject.tag == "Ball03")
		{
			CanThrowBall.canThrowBall03 = false;
		}
    }

}
