// Stand-in for the studio SDK (AIS): the ad dialog asked before a replay. It shows the scene's
// dialog (with its OK and Cancel buttons) in view and hands the answer to the listener's
// OnOKClicked or OnCancelClicked. No ad is shown.
using System;
using UnityEngine;

namespace AIS
{
    public class AISAdsScreen : MonoBehaviour
    {
        public GameObject dialog;
        public MonoBehaviour listener;
        public Camera uiCamera;
        static AISAdsScreen instance;

        public static AISAdsScreen Instance { get { return instance; } }

        void Awake()
        {
            instance = this;
        }

        public void ShowDialog(bool show)
        {
            Vector3 view = uiCamera.transform.position;
            dialog.transform.position = new Vector3(view.x, view.y, -8);
            dialog.SetActive(show);
            Console.WriteLine("[ads] ad dialog " + (show ? "shown" : "hidden"));
        }

        void Update()
        {
            if (dialog.activeInHierarchy)
            {
                this.ProcessInput(uiCamera);
            }
        }

        void Action_OK()
        {
            listener.SendMessage("OnOKClicked");
        }

        void Action_Cancel()
        {
            listener.SendMessage("OnCancelClicked");
        }
    }
}
