/*
 * Deactivates this object once any ball is selected, provided the GiveHint key has been stored.
 */
using UnityEngine;

public class Hint : MonoBehaviour {

	void Update ()
	{
		if (PlayerController.isBall01 || PlayerController.isBall02 || PlayerController.isBall03)
		{
            if (PlayerPrefs.HasKey("GiveHint"))
            {
                gameObject.SetActive(false);
            }
        }
	}
}
