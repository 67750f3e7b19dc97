/*
 * While its object is active, hides and resets the appreciation text at the index
 * Detector02Controller last drew, every frame, so that text stays hidden.
 */
using UnityEngine;
using AIS;

public class HideAppreciationText : MonoBehaviour 
{

    public Transform[] appreciationText;

    void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            appreciationText[Detector02Controller.randomNum].gameObject.SetActive(false);
            Animation2D.StopAndRemoveAllAnimations(appreciationText[Detector02Controller.randomNum]);
            appreciationText[Detector02Controller.randomNum].localPosition = new Vector3(0.0f, 0.0f, 1.0f);
        }
    }

}
