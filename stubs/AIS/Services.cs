// Plain stand-ins for the studio SDK's (AIS) ad, promotion, notification, HUD, button-sound and
// exit-dialog services. There is no device and no server here: each call prints one line saying
// what it did.
using System;
using UnityEngine;

namespace AIS
{
    public static class AISAdManager
    {
        public static void ShowAds(bool show)
        {
            Console.WriteLine("[ads] banner ads " + (show ? "shown" : "hidden"));
        }

        public static void LoadGoogleInterstisialDelay()
        {
            Console.WriteLine("[ads] interstitial queued");
        }
    }

    public class AISAndroidNativeBridge
    {
        static AISAndroidNativeBridge instance;

        public static AISAndroidNativeBridge Instance { get { return instance ?? (instance = new AISAndroidNativeBridge()); } }

        public void SetGameNotification(string title, string text)
        {
            Console.WriteLine("[notification] " + title + ": " + text);
        }

        public void HideRectAds(bool hide)
        {
            Console.WriteLine("[ads] rectangle ads " + (hide ? "hidden" : "shown"));
        }
    }

    /// <summary>The promotion service, held by the scene.</summary>
    public class AISPromotionV2 : MonoBehaviour
    {
        static AISPromotionV2 instance;

        public static AISPromotionV2 Instance { get { return instance; } }

        void Awake()
        {
            instance = this;
        }

        public void ShowHomeAlert()
        {
            Console.WriteLine("[promotion] home alert");
        }

        public void MoreAction()
        {
            Console.WriteLine("[promotion] more games");
        }

        public static void SetMoreBtn(GameObject button)
        {
            Console.WriteLine("[promotion] more games button: " + button.name);
        }
    }

    public static class AISExtraBtns
    {
        public static bool isBtnSoundOn;

        public static void SetBtnAudioClip(AudioClip clip)
        {
            Console.WriteLine("[buttons] tap sound " + clip);
        }
    }

    public class AISHud
    {
        static AISHud instance;

        public static AISHud Instance { get { return instance ?? (instance = new AISHud()); } }

        public void HideProcessingWithSuccess(string message)
        {
            Console.WriteLine("[hud] " + message);
        }

        public void HideProcessingWithError(string message)
        {
            Console.WriteLine("[hud] " + message);
        }
    }

    public class AISExitPopUp
    {
        static AISExitPopUp instance;

        public static AISExitPopUp Instance { get { return instance ?? (instance = new AISExitPopUp()); } }

        public void ShowExitDialog(bool show)
        {
            Console.WriteLine("[exit] exit dialog " + (show ? "shown" : "hidden"));
        }
    }
}
