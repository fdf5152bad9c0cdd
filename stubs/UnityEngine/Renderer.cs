// Stand-in for the Unity engine (UnityEngine): renderers (materials, sorting, world bounds).
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        Material m_Material;                 // shared with the clone of this renderer
        [NonSerialized] bool m_OwnsMaterial; // m_Material is this renderer's own instance

        public Material sharedMaterial { get => m_Material; set { m_Material = value; m_OwnsMaterial = false; } }

        // First read makes a per-renderer copy, so changes stay on this renderer.
        public Material material
        {
            get
            {
                if (!m_OwnsMaterial)
                {
                    m_Material = m_Material != null
                        ? new Material(m_Material) { name = m_Material.name + " (Instance)" }
                        : new Material(Shader.Find("Sprites/Default")) { name = "Default (Instance)" };
                    m_OwnsMaterial = true;
                }
                return m_Material;
            }
            set { m_Material = value; m_OwnsMaterial = true; }
        }

        public Material[] materials { get => new[] { material }; set => material = value != null && value.Length > 0 ? value[0] : null; }
        public Material[] sharedMaterials { get => m_Material != null ? new[] { m_Material } : new Material[0]; set => sharedMaterial = value != null && value.Length > 0 ? value[0] : null; }

        // Box in the object's own space; the world box is that box turned, scaled and moved by the transform.
        protected virtual Bounds LocalBounds() => new Bounds(Vector3.zero, Vector3.zero);
        public Bounds localBounds => LocalBounds();

        public Bounds bounds
        {
            get
            {
                Bounds lb = LocalBounds();
                Transform t = transform;
                Vector3 pos = t.position, scale = t.lossyScale, c = lb.center, e = lb.extents;
                Quaternion rot = t.rotation;
                Vector3 wc = pos + rot * Vector3.Scale(c, scale);
                Vector3 we = Vector3.zero;
                for (int i = 0; i < 3; i++)
                {
                    Vector3 axis = Vector3.zero;
                    axis[i] = e[i] * scale[i];
                    Vector3 w = rot * axis;
                    we += new Vector3(Math.Abs(w.x), Math.Abs(w.y), Math.Abs(w.z));
                }
                return new Bounds(wc, we * 2f);
            }
        }

        // Visible when enabled on an active object and its box touches the main camera's view.
        public bool isVisible
        {
            get
            {
                Camera cam = Camera.main;
                return enabled && gameObject.activeInHierarchy && cam != null
                    && GeometryUtility.TestPlanesAABB(GeometryUtility.CalculateFrustumPlanes(cam), bounds);
            }
        }
    }
}
