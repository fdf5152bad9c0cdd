// Stand-in for the Unity engine (UnityEngine): renderers (materials, sorting, world bounds).
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";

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

        // Box in the object's own space; the world box is that box turned, scaled and moved by the transform.
        protected virtual Bounds LocalBounds() => new Bounds(Vector3.zero, Vector3.zero);

        public Bounds bounds
        {
            get
            {
                Bounds lb = LocalBounds();
                Transform t = transform;
                Vector3 scale = t.lossyScale, e = Vector3.Scale(lb.extents, scale);
                Quaternion rot = t.rotation;
                Vector3 ax = Abs(rot * new Vector3(e.x, 0, 0)), ay = Abs(rot * new Vector3(0, e.y, 0)), az = Abs(rot * new Vector3(0, 0, e.z));
                return new Bounds(t.position + rot * Vector3.Scale(lb.center, scale), (ax + ay + az) * 2f);
            }
        }

        static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
    }
}
