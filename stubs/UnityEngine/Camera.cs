// Stand-in for the Unity engine: a perspective camera that looks along its transform's +Z, and the
// screen it draws to.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras) if (c.tag == "MainCamera") return c;
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                var list = new List<Camera>();
                foreach (Camera c in FindObjectsOfType<Camera>(false)) if (c.enabled) list.Add(c);
                return list.ToArray();
            }
        }

        // Pixels per unit at depth 1.
        float focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(Screen.width / 2f + p.x * focal / p.z, Screen.height / 2f + p.y * focal / p.z, p.z);
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            var local = new Vector3((pos.x - Screen.width / 2f) / focal, (pos.y - Screen.height / 2f) / focal, 1);
            // Starts the ray at the camera position, while Unity starts it on the near clip plane.
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1080 by 1920 here, while Unity gives the real screen size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }
}
