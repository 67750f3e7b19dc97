/*
 * Handles the swipe that throws a ball and keeps the ball shadows on the ground. A press whose ray
 * hits a layer-12 ball selects it through shared static flags. The release turns the swipe's pixel
 * distance and duration into a clamped speed and launches the selected ball if the swipe covered
 * at least 10 pixels. Pausing the app shows the pause screen and calls StopInvoke on the
 * controller.
 */
using UnityEngine;
using AIS;

public class PlayerController : MonoBehaviour 
{
	private string tempString;
	
    public GameObject hand;
    public TextMesh scoreTextMesh;
	public TextMesh targetTextMesh;
	public AudioSource audioSource05;
	public AudioClip ballThrowClip;

    public static int score = 0;
    public static int targetScore;

	public static int stage;
    
	public float ballSpeedX = 150f;
    public Vector3 startPos;
    public Rigidbody ball01, ball02, ball03;
	public Transform ballShadow01, ballShadow02, ballShadow03;
    public GameObject timer;
	private string strBall01 = "Ball01";
	private string strBall02 = "Ball02";
	private string strBall03 = "Ball03";
	private string strGround = "Ground";
    private float initialTime;
    private Vector3 direction;
    public float ballSpeedY;
    public float maxVelocity;
    public float minVelocity;
    private float velocity;
    /// <summary>
    /// After a press that hits a ball, at most one flag is true; the throw clears it, so each
    /// selection launches once.
    /// </summary>
    public static bool isBall01 = false;
    public static bool isBall02 = false;
    public static bool isBall03 = false;

	public AllButtonController allButtonController;
	
	float speed;
	
	Touch touch;

	private float travel_dist;

	private int count;

    void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus) {
			allButtonController.ShowPauseScreen();
			Animation2D.StopAndRemoveAllAnimations(hand.transform);
			allButtonController.StopInvoke();
        }
    }

	void Start () 
	{
	}
	
	void Update () 
    { 
		RaycastHit hitInfo;
		// 2048 is bit 11, so the inverted mask lets the ray hit every layer except layer 11.
		int mask = 2048;
		mask = ~mask;
        if(Physics.Raycast(transform.position, Vector3.down, out hitInfo, 20.0f, mask)) 
        {
            if (hitInfo.collider.tag == strGround)
            {
                // Only the shadow that matches this object's tag moves, to the point where the ray
                // meets the ground.
                if (gameObject.tag == strBall01)
                {
                    ballShadow01.transform.position = hitInfo.point;
                }
                if (gameObject.tag == strBall02)
                {
                    ballShadow02.transform.position = hitInfo.point;
                }
                if (gameObject.tag == strBall03)
                {
                    ballShadow03.transform.position = hitInfo.point;
                }
            }
        }

		if (InputX.GetMouseButtonDown(0)) 
        {    
			//3DTouch
			Ray ray = Camera.main.ScreenPointToRay(InputX.mousePosition);
			RaycastHit hit;
			// Only layer-12 colliders can be selected; a press that misses keeps the previous
			// selection but still restarts the swipe timing.
			int mask3d = 1 << 12;
			if (Physics.Raycast(ray, out hit, 100f, mask3d)) 
			{
				tempString = hit.collider.tag;
				if (tempString == strBall01)
				{					
					PlayerController.isBall01 = true;
					PlayerController.isBall02 = PlayerController.isBall03 = false;

				}
				else if (tempString == strBall02)
				{
					PlayerController.isBall02 = true;
					PlayerController.isBall01 = PlayerController.isBall03 = false;
				}
				else if (tempString == strBall03)
				{
					PlayerController.isBall03 = true;
					PlayerController.isBall01 = PlayerController.isBall02 = false;
				}	
			}

            // Time.fixedTime advances in physics steps, so dt below is a multiple of the fixed
            // timestep.
            initialTime = Time.fixedTime;
            startPos = InputX.mousePosition;
        }

        if (InputX.GetMouseButton(0)) 
        { 
        }

        if (InputX.GetMouseButtonUp(0)) 
        {     
            direction = new Vector3(InputX.mousePosition.x - startPos.x, InputX.mousePosition.y - startPos.y, 0.0f);
			// The distance is in screen pixels and is taken before normalizing keeps only the
			// direction.
			travel_dist = direction.magnitude;
			
			print(travel_dist);
			
			direction = direction.normalized;

            float dt = Time.fixedTime - initialTime;
            // Example: 300 pixels over 0.2 seconds gives 1500, which is then clamped to the
            // minVelocity to maxVelocity range.
            velocity = travel_dist/dt;
			
            velocity = Mathf.Clamp(velocity, minVelocity, maxVelocity);
            print(velocity);

			// A swipe shorter than 10 pixels throws nothing and keeps the selection.
			if(travel_dist >= 10.0f)
			{
				
				if (isBall01 == true)
				{
					isBall01 = false;
		
					if (AllButtonController.sound == 1)
					{
						audioSource05.PlayOneShot(ballThrowClip);
					}
					
	                // X is the swipe's horizontal share times ballSpeedX, Y is the fixed
	                // ballSpeedY, and Z is the clamped speed divided by 100; a straight-up swipe
	                // gives X 0.
	                ball01.velocity = new Vector3(direction.x * ballSpeedX, ballSpeedY, velocity / 100);
				}
		
               else if (isBall02 == true)
				{
					isBall02 = false;

					if (AllButtonController.sound == 1)
					{
						audioSource05.PlayOneShot(ballThrowClip);
					}
					
	                ball02.velocity = new Vector3(direction.x * ballSpeedX, ballSpeedY, velocity / 100);
				}
				
				else if (isBall03 == true)
				{
						isBall03 = false;

						if (AllButtonController.sound == 1)
						{
							audioSource05.PlayOneShot(ballThrowClip);
						}
						
		                ball03.velocity = new Vector3(direction.x * ballSpeedX, ballSpeedY, velocity / 100);
				}			
			}
        }
    }
}
