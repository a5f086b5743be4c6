// Stand-in for Unity's Camera: an orthographic view of the world, drawing nothing. A point's
// viewport position is its offset from the camera over the view's size, 0..1 across the screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static readonly List<Camera> _all = new List<Camera>();

        public float orthographicSize = 1f;
        public float aspect = 1.5f;
        public int cullingMask = -1;
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                foreach (Camera camera in allCameras)
                {
                    if (camera.gameObject.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                _all.RemoveAll(c => c == null);
                return _all.FindAll(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();
            }
        }

        void Awake()
        {
            _all.Add(this);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x / (2f * orthographicSize * aspect) + 0.5f, d.y / (2f * orthographicSize) + 0.5f, d.z);
        }

        public void Render()
        {
        }
    }
}
