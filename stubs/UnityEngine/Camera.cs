// Stand-in for the game engine (UnityEngine): cameras. Both of the scene's cameras map the screen
// plainly: a pixel stands for a point on the camera's plane at its orthographicSize, and its ray runs
// along the camera's forward axis.
namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                var found = EngineLoop.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
                return found == null ? null : found.GetComponent<Camera>();
            }
        }

        float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
        Vector3 right { get { return transform.rotation * Vector3.right; } }
        Vector3 up { get { return transform.rotation * Vector3.up; } }
        Vector3 forward { get { return transform.rotation * Vector3.forward; } }

        public Ray ScreenPointToRay(Vector3 pixel)
        {
            Vector3 origin = transform.position
                + right * ((pixel.x - Screen.width / 2f) * unitsPerPixel)
                + up * ((pixel.y - Screen.height / 2f) * unitsPerPixel);
            return new Ray(origin, forward);
        }

        /// <summary>The pixel that a world point shows at; z is its distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 d = point - transform.position;
            return new Vector3(Vector3.Dot(d, right) / unitsPerPixel + Screen.width / 2f, Vector3.Dot(d, up) / unitsPerPixel + Screen.height / 2f, Vector3.Dot(d, forward));
        }
    }
}
