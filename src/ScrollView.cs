/*
 * Swipes a container of level panels left or right by 5 units using an orthographic camera,
 * counting only hits between y 7 and 13. On release, a drag beyond 1 unit moves one step unless
 * the end marker for that side is in view. Input then stays off until a 0.4-second coroutine
 * records the new resting position.
 */
using UnityEngine;
using System.Collections;
using AIS;

public class ScrollView : MonoBehaviour
{
	public Collider bgCol;
	public Collider col01;
	public Collider col02;
	public Collider col03;
	public Collider col04;
	
	public Camera orthoCamera;
	public Transform levelContainer;
	public AISAnimationCurve animCurve;
	
	public Vector3 startPos;
	public Vector3 sourcePos;
	public Vector3 diff;
	
	public bool isLast01, isLast02;

	public static RaycastHit orthoCameraHit;
	public RaycastHit hit;
	
	public int count;

	void Start() 
	{
		Input.multiTouchEnabled = false;
	}
	
	void Update () 
	{
		// A forward ray from the camera shows which end marker is in view; a miss leaves the flags
		// unchanged.
		if(Physics.Raycast(orthoCamera.transform.position, Vector3.forward, out orthoCameraHit, 20.0f))
		{
			if(orthoCameraHit.collider.tag == "Last01")
			{
				isLast01 = true;
				isLast02 = false;
			}
			else if(orthoCameraHit.collider.tag == "Last02")
			{
				isLast02 = true;
				isLast01 = false;
			}
			else
			{
				isLast01 = isLast02 = false;
			}
		}
	
        if (InputX.GetMouseButtonDown(0) && InputX.enabled)
        { 
			Ray ray = orthoCamera.ScreenPointToRay(InputX.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.point.y <= 13.0f)
				{
					if (hit.point.y >= 7.0f)
					{
						startPos = hit.point;
					}
				}
			}
		}
		
        if (InputX.GetMouseButton(0) && InputX.enabled) 
        { 
			RaycastHit hit;
			Ray ray = orthoCamera.ScreenPointToRay(InputX.mousePosition);
			if (Physics.Raycast(ray, out hit)) 
			{
				if (hit.point.y <= 13.0f)
				{
					if (hit.point.y >= 7.0f)
					{
						diff = hit.point - startPos;
					}
				}
			}

			if (diff.x >= 2.0f || diff.x <= -2.0f)
			{
				return;
			}
        }

        if (InputX.GetMouseButtonUp(0) && InputX.enabled)
        {
			if (hit.point.y <= 13.0f)
			{
				if (hit.point.y >= 7.0f)
				{
					InputX.enabled = false;
					
					// At an end marker, a return to sourcePos starts before the step check below.
					if(isLast01 || isLast02)
					{
						Animation2D.DoAnimate(levelContainer, sourcePos, Animation2D.AnimationMode.Bump, false, 0.0f, animCurve, 0.3f, Vector3.one);
					}
					
					// Example: a drag of 1.5 moves the container to sourcePos plus 5 in x unless
					// isLast01 is set; a drag of 0.5 snaps back to sourcePos.
					if(diff.x > 1.0f)
					{
						StartCoroutine(StopAnim());
						if(!isLast01)
							Animation2D.DoAnimate(levelContainer, sourcePos + new Vector3(5.0f, 0.0f, 0.0f), Animation2D.AnimationMode.Bump, false, 0.0f, animCurve, 0.3f, Vector3.one);
					}
					else if(diff.x < -1.0f)
					{
						StartCoroutine(StopAnim());
						if(!isLast02)
							Animation2D.DoAnimate(levelContainer, sourcePos + new Vector3(-5.0f, 0.0f, 0.0f), Animation2D.AnimationMode.Bump, false, 0.0f, animCurve, 0.3f, Vector3.one);
					}
					else
					{
						StartCoroutine(StopAnim());
						Animation2D.DoAnimate(levelContainer, sourcePos, Animation2D.AnimationMode.Bump, false, 0.0f, animCurve, 0.3f, Vector3.one);
					}
				}
			}
			
			// The drag offset is cleared on every release, even one outside the band.
			diff = new Vector3(0.0f, 0.0f, 0.0f);
        }
	}

	IEnumerator StopAnim()
	{
		// The 0.4-second wait outlasts the 0.3-second animation, so the recorded position is the
		// settled one.
		yield return new WaitForSeconds(0.4f);
		sourcePos = levelContainer.localPosition;
		InputX.enabled = true;
	}
}
