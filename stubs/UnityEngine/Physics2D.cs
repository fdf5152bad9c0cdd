// Stand-in for the Unity engine (UnityEngine): plain 2D physics (bodies move, overlapping boxes send messages, raycasts).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
    }

    public static class Physics2D
    {
        sealed class Contact { public Collider2D a, b; public bool trigger; }
        struct Box { public Collider2D col; public Rigidbody2D rb; public float x0, x1, y0, y1; }

        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static Dictionary<(int, int), Contact> touching = new Dictionary<(int, int), Contact>();

        static (int, int) Key(Collider2D a, Collider2D b) => a.id < b.id ? (a.id, b.id) : (b.id, a.id);

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) => ignored.Add(Key(collider1, collider2));

        // Nearest box hit by the ray (slab test on x/y); boxes holding the origin are skipped.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var hit = new RaycastHit2D();
            Vector2 d = direction.normalized;
            float best = distance;
            foreach (Box box in Boxes())
            {
                // With its default settings, Unity reports a collider that holds the ray's origin
                // as hit at distance zero, but this stub skips such a box.
                if (origin.x >= box.x0 && origin.x <= box.x1 && origin.y >= box.y0 && origin.y <= box.y1) continue;
                float tin = float.NegativeInfinity, tout = float.PositiveInfinity;
                if (!Slab(origin.x, d.x, box.x0, box.x1, ref tin, ref tout) || !Slab(origin.y, d.y, box.y0, box.y1, ref tin, ref tout)) continue;
                if (tin > tout || tin < 0f || tin > best) continue;
                best = tin;
                hit = new RaycastHit2D { collider = box.col, point = origin + d * tin };
            }
            return hit;
        }

        // Colliders whose box comes within radius of the point.
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            var hits = new List<Collider2D>();
            foreach (Box box in Boxes())
            {
                float dx = point.x - Math.Clamp(point.x, box.x0, box.x1), dy = point.y - Math.Clamp(point.y, box.y0, box.y1);
                if (dx * dx + dy * dy <= radius * radius) hits.Add(box.col);
            }
            return hits.ToArray();
        }

        static bool Slab(float o, float d, float lo, float hi, ref float tin, ref float tout)
        {
            if (Math.Abs(d) < 1e-9f) return o >= lo && o <= hi;
            float t1 = (lo - o) / d, t2 = (hi - o) / d;
            tin = Math.Max(tin, Math.Min(t1, t2));
            tout = Math.Min(tout, Math.Max(t1, t2));
            return true;
        }

        // Enabled colliders on active objects of the loaded scenes, with their world boxes.
        static List<Box> Boxes()
        {
            var list = new List<Box>();
            foreach (GameObject go in Engine.all)
            {
                if (!Engine.Desired(go)) continue;
                foreach (Component c in go.comps)
                    if (c is Collider2D col && col.enabledFlag && !col.destroyed)
                    {
                        // Each collider becomes the axis-aligned box of its bounds, so rotated or
                        // round shapes are hit and overlapped as boxes here, unlike Unity, which
                        // tests the real shape.
                        Bounds b = col.bounds;
                        Vector3 lo = b.min, hi = b.max;
                        list.Add(new Box { col = col, rb = col.attachedRigidbody, x0 = lo.x, x1 = hi.x, y0 = lo.y, y1 = hi.y });
                    }
            }
            return list;
        }

        // One fixed step: move the bodies, then find the touching pairs and send Enter/Stay/Exit.
        internal static void Step(float dt)
        {
            foreach (GameObject go in Engine.all)
                if (Engine.Desired(go))
                    foreach (Component c in go.comps)
                        if (c is Rigidbody2D rb && !rb.destroyed) rb.Step(dt);

            // Bodies are never pushed apart here, and overlapping boxes only get messages, whereas
            // Unity's solver also separates colliders that are not triggers.
            List<Box> boxes = Boxes();
            boxes.Sort((p, q) => p.x0 != q.x0 ? p.x0.CompareTo(q.x0) : p.col.id.CompareTo(q.col.id));
            var now = new Dictionary<(int, int), Contact>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count && boxes[j].x0 <= boxes[i].x1; j++)
                {
                    Box p = boxes[i], q = boxes[j];
                    if (p.y0 > q.y1 || q.y0 > p.y1) continue;
                    if (p.rb == null && q.rb == null) continue;
                    if (p.rb != null && ReferenceEquals(p.rb, q.rb)) continue;
                    var key = Key(p.col, q.col);
                    if (ignored.Contains(key)) continue;
                    Collider2D a = p.col.id < q.col.id ? p.col : q.col, b = a == p.col ? q.col : p.col;
                    now[key] = new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
                }
            Dictionary<(int, int), Contact> before = touching;
            touching = now;
            foreach (var kv in now)
            {
                if (!before.TryGetValue(kv.Key, out Contact old)) Send(kv.Value, 0);
                else if (old.trigger != kv.Value.trigger) { Send(old, 2); Send(kv.Value, 0); }
                else Send(kv.Value, 1);
            }
            foreach (var kv in before)
                if (!now.ContainsKey(kv.Key)) Send(kv.Value, 2);
        }

        // phase 0 Enter, 1 Stay, 2 Exit, to the scripts of both sides (disabled scripts too, as in Unity).
        static void Send(Contact c, int phase)
        {
            Engine.Msg msg = (c.trigger ? Engine.Msg.OnTriggerEnter2D : Engine.Msg.OnCollisionEnter2D) + phase;
            Deliver(c.a, c.b, msg, c.trigger);
            Deliver(c.b, c.a, msg, c.trigger);
        }

        static void Deliver(Collider2D mine, Collider2D other, Engine.Msg msg, bool trigger)
        {
            GameObject go = mine.gameObject;
            if (!Engine.Desired(go)) return;
            object arg = null;
            foreach (Component comp in go.comps.ToArray())
            {
                if (!(comp is MonoBehaviour mb) || mb.destroyed || mb.Messages[(int)msg] == null || !Engine.Desired(go)) continue;
                arg ??= trigger ? other : (object)new Collision2D(other);
                Engine.Call(mb, msg, arg);
            }
        }

        internal static void Reset()
        {
            ignored.Clear();
            touching.Clear();
        }
    }
}
