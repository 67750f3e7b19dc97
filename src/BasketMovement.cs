/*
 * Moves the object sideways in world space, bouncing between leftLimit and rightLimit at the
 * shared basketSpeed, but only when stage is not 1 and the timer value is at most 20.
 */
using UnityEngine;
using AIS;

public class BasketMovement : MonoBehaviour {

	public static float basketSpeed = 0.5f;

    public float leftLimit = -1.4f;
    public float rightLimit = 1.4f;
    public GameObject timer;

    public bool slideLeft;
    public bool slideRight = true;


	void Update () {
		if(PlayerController.stage != 1 && AllButtonController.timerValue <= 20.0f)
		{
			Vector3 pos = transform.localPosition;

			// The direction flags change only at a limit, so the movement keeps its direction
			// between frames.
			if(pos.x >= rightLimit) 
			{
				slideLeft = true;
				slideRight = false;
			}

			if(pos.x <= leftLimit) 
			{
				slideLeft = false;
				slideRight = true;
			}

			if (slideRight)
			{
		 		transform.Translate(Vector3.right * Time.deltaTime * BasketMovement.basketSpeed, Space.World);
			}
			else if (slideLeft)
			{
		 		transform.Translate(Vector3.left * Time.deltaTime * BasketMovement.basketSpeed, Space.World);
			}
		} //end timer
	}

}
