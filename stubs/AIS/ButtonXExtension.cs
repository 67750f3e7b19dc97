// Stand-in for the studio SDK (AIS): ButtonX, the taps on colliders that run a script's
// Action_ methods.
using System.Collections.Generic;
using UnityEngine;

namespace AIS
{
    public static class ButtonXExtension
    {
        static Dictionary<MonoBehaviour, Collider> pressed = new Dictionary<MonoBehaviour, Collider>();

        /// <summary>
        /// A tap is a press and a release on the same collider, seen through the camera. It runs the
        /// script's method "Action_" + the collider's name, where there is one, and gives the
        /// collider back.
        /// </summary>
        public static Collider ProcessInput(this MonoBehaviour script, Camera camera)
        {
            if (InputX.GetMouseButtonDown(0))
            {
                pressed[script] = Under(camera);
            }
            if (!InputX.GetMouseButtonUp(0) || !pressed.ContainsKey(script))
            {
                return null;
            }
            Collider down = pressed[script];
            pressed.Remove(script);
            if (down == null || Under(camera) != down)
            {
                return null;
            }
            script.SendMessage("Action_" + down.name);
            return down;
        }

        static Collider Under(Camera camera)
        {
            RaycastHit hit;
            return Physics.Raycast(camera.ScreenPointToRay(InputX.mousePosition), out hit) ? hit.collider : null;
        }
    }
}
