// Stand-in for the studio SDK (AIS): AISFBShare, which starts the Facebook service for a script.
using Facebook;
using UnityEngine;

namespace AIS
{
    public class AISFBShare
    {
        static AISFBShare instance;

        public static AISFBShare Instance { get { return instance ?? (instance = new AISFBShare()); } }

        /// <summary>Once the service is ready, runs the script's OnInitComplete.</summary>
        public void Init(MonoBehaviour script)
        {
            FB.Init(() => script.SendMessage("OnInitComplete"));
        }
    }
}
