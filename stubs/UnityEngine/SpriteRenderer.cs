// Stand-in for the Unity engine (UnityEngine): the sprite renderer (sprite, tint, flips; bounds from the sprite).
using System;

namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }

        bool m_HasSize;
        Vector2 m_Size;
        // Drawn size for sliced/tiled sprites; the sprite's own size until set.
        public Vector2 size
        {
            get => m_HasSize ? m_Size : sprite != null ? (Vector2)sprite.bounds.size : Vector2.zero;
            set { m_Size = value; m_HasSize = true; }
        }

        protected override Bounds LocalBounds() => sprite != null ? sprite.bounds : new Bounds(Vector3.zero, Vector3.zero);
    }
}
