// Stand-in for the Unity engine (UnityEngine): a perspective camera over a 1920x1080 screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        internal static readonly List<Camera> cameras = new List<Camera>();

        public Camera() { cameras.Add(this); }

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Camera c in cameras)
                    if (!c.destroyed && c.enabledFlag && c.gameObject != null && Engine.Desired(c.gameObject) && c.gameObject.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane => 0.3f;
        public float farClipPlane => 1000f;
        public float aspect => (float)Screen.width / Screen.height;

        // Half height of the view at depth 1.
        float TanHalf => (float)Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0);

        // Viewport: (0,0) bottom-left, (1,1) top-right, z = depth along the camera's forward.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = l.z * TanHalf, w = h * aspect;
            return new Vector3(0.5f + l.x / (2f * w), 0.5f + l.y / (2f * h), l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = v.z * TanHalf, w = h * aspect;
            var l = new Vector3((v.x - 0.5f) * 2f * w, (v.y - 0.5f) * 2f * h, v.z);
            return transform.position + transform.rotation * l;
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
    }
}
