// Stand-in for the Unity engine (UnityEngine): 2D rigid bodies, moved by their velocity each fixed step.
using System;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        [NonSerialized] Vector2 force;
        [NonSerialized] float torque;
        [NonSerialized] bool moving;
        [NonSerialized] Vector2 moveTarget;

        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; } // degrees per second
        public float mass { get; set; } = 1f;
        public float gravityScale { get; set; } = 1f; // stored; there is no gravity here
        public RigidbodyType2D bodyType { get; set; }
        public bool isKinematic
        {
            get => bodyType == RigidbodyType2D.Kinematic;
            set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
        }

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
        public float rotation
        {
            get => transform.eulerAngles.z;
            set { Vector3 e = transform.eulerAngles; transform.rotation = Quaternion.Euler(e.x, e.y, value); }
        }

        // Force: applied over the next step (dv = F/m dt). Impulse: dv = F/m at once. Dynamic bodies only.
        public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            if (mode == ForceMode2D.Impulse) velocity += f / mass; else force += f;
        }
        // The body's rotational inertia is taken as its mass.
        public void AddTorque(float t, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            if (mode == ForceMode2D.Impulse) angularVelocity += t / mass * Mathf.Rad2Deg; else torque += t;
        }
        public void MovePosition(Vector2 p) { moveTarget = p; moving = true; }

        internal void Step(float dt)
        {
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                velocity += force / mass * dt;
                angularVelocity += torque / mass * Mathf.Rad2Deg * dt;
            }
            force = Vector2.zero;
            torque = 0f;
            if (bodyType == RigidbodyType2D.Static) { moving = false; return; }
            if (moving) { position = moveTarget; moving = false; }
            else if (velocity.x != 0f || velocity.y != 0f)
                transform.position += new Vector3(velocity.x * dt, velocity.y * dt, 0f);
            if (angularVelocity != 0f)
                transform.rotation = Quaternion.AngleAxis(angularVelocity * dt, Vector3.forward) * transform.rotation;
        }
    }
}
