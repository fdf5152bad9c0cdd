// Stand-in for the Unity engine (UnityEngine): 2D rigid bodies, moved by their velocity each fixed step.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        [NonSerialized] Vector2 force;
        [NonSerialized] float torque;

        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; } // degrees per second
        public float mass { get; set; } = 1f;
        public float gravityScale { get; set; } = 1f; // stored; there is no gravity here
        public bool isKinematic { get; set; }

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        // Forces act over the next step (dv = F/m dt), on dynamic bodies only; the rotational inertia is the mass.
        public void AddForce(Vector2 force) { if (!isKinematic) this.force += force; }
        public void AddTorque(float torque) { if (!isKinematic) this.torque += torque; }

        internal void Step(float dt)
        {
            velocity += force / mass * dt;
            angularVelocity += torque / mass * Mathf.Rad2Deg * dt;
            force = Vector2.zero;
            torque = 0f;
            if (velocity.x != 0f || velocity.y != 0f)
                transform.position += new Vector3(velocity.x * dt, velocity.y * dt, 0f);
            if (angularVelocity != 0f)
                transform.rotation = Quaternion.AngleAxis(angularVelocity * dt, Vector3.forward) * transform.rotation;
        }
    }
}
