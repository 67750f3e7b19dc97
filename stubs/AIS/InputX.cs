// Stand-in for the studio SDK (AIS): InputX, the engine's input, which reads as nothing while the
// game has switched it off (it does so during every screen change).
using UnityEngine;

namespace AIS
{
    public static class InputX
    {
        public static bool enabled = true;

        public static Vector3 mousePosition { get { return Input.mousePosition; } }

        public static bool GetMouseButtonDown(int button) { return enabled && Input.GetMouseButtonDown(button); }
        public static bool GetMouseButton(int button) { return enabled && Input.GetMouseButton(button); }
        public static bool GetMouseButtonUp(int button) { return enabled && Input.GetMouseButtonUp(button); }
        public static bool GetKeyUp(KeyCode key) { return enabled && Input.GetKeyUp(key); }
    }
}
