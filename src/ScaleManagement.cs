/*
 * Each frame, scales each ball by its local z distance from the back wall: a larger distance gives
 * a smaller scale, kept within a fixed band. The band reaches higher while level01 is active.
 */
using UnityEngine;

public class ScaleManagement : MonoBehaviour 
{
    public Transform backWall;
    public Transform ball01;
    public Transform ball02;
    public Transform ball03;
    public GameObject level01;
    
    private Vector3 zDistance01, zDistance02, zDistance03;
    private float defaultScale = 1.3f;
    private float tmpScale01, tmpScale02, tmpScale03;
    private float targetScale01, targetScale02, targetScale03;

	void Start() 
    {
		// This turns off multi-touch for the whole application, not just for this object.
		Input.multiTouchEnabled = false;
	}

    void Update()
    {
		zDistance01 = ball01.localPosition - backWall.localPosition;
		zDistance02 = ball02.localPosition - backWall.localPosition;
		zDistance03 = ball03.localPosition - backWall.localPosition;
		
		// Example: a distance of 2.5 gives 0.3, so the raw scale is 1.3 - 0.3 = 1.0 before
		// clamping.
		targetScale01 = 1.2f * (zDistance01.z / 10.0f);
		targetScale02 = 1.2f * (zDistance02.z / 10.0f);
		targetScale03 = 1.2f * (zDistance03.z / 10.0f);

        tmpScale01 = defaultScale - targetScale01;
        tmpScale02 = defaultScale - targetScale02;
        tmpScale03 = defaultScale - targetScale03;
		
        // Level01 allows up to 1.2 and other levels up to 1.05, both with a floor of 0.9; a ball
        // at the wall's z, with raw scale 1.3, becomes 1.2 or 1.05.
        if (level01.activeInHierarchy == true)
        {
            tmpScale01 = Mathf.Clamp(tmpScale01, 0.9f, 1.2f);
            tmpScale02 = Mathf.Clamp(tmpScale02, 0.9f, 1.2f);
            tmpScale03 = Mathf.Clamp(tmpScale03, 0.9f, 1.2f);
		}
        else
        {
            tmpScale01 = Mathf.Clamp(tmpScale01, 0.9f, 1.05f);
            tmpScale02 = Mathf.Clamp(tmpScale02, 0.9f, 1.05f);
            tmpScale03 = Mathf.Clamp(tmpScale03, 0.9f, 1.05f);
		}

		ball01.localScale = new Vector3(tmpScale01, tmpScale01, tmpScale01);
		ball02.localScale = new Vector3(tmpScale02, tmpScale02, tmpScale02);
		ball03.localScale = new Vector3(tmpScale03, tmpScale03, tmpScale03);
	}

}
