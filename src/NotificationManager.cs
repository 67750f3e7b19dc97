/*
 * At start, passes the game title and a message, translated if a translation exists, to the native
 * bridge.
 */
using UnityEngine;
using AIS;

public class NotificationManager : MonoBehaviour 
{
	void Start() 
	{
		AISAndroidNativeBridge.Instance.SetGameNotification("Arcade Basketball Tournament", AISLocalizationExtended.TranslateIfAvailable("Lets play with Basketball"));
	}
}
