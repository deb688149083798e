// Plain stand-in for the Unity engine (colliders, CharacterController, Rigidbody, Collision), written from the callers in src/.
// Colliders are axis-aligned boxes in world space; the contact/trigger pass and the movement sweeps live in Engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set => m_Enabled = value;
        }
        public bool isTrigger;

        public Bounds bounds => WorldBounds();

        /// <summary>World AABB of a local box (center, size) under this transform (position, rotation, lossy scale).</summary>
        internal Bounds BoxBounds(Vector3 center, Vector3 size)
        {
            Transform t = transform;
            Vector3 c = t.TransformPoint(center);
            Vector3 ex = Abs(t.TransformVector(new Vector3(size.x * 0.5f, 0, 0)));
            Vector3 ey = Abs(t.TransformVector(new Vector3(0, size.y * 0.5f, 0)));
            Vector3 ez = Abs(t.TransformVector(new Vector3(0, 0, size.z * 0.5f)));
            return new Bounds(c, (ex + ey + ez) * 2f);
        }
        static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));

        internal virtual Bounds WorldBounds() => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Bounds WorldBounds() => BoxBounds(center, size);
    }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    /// <summary>Treated as an axis-aligned box (2*radius, height, 2*radius) that Move() slides against solid colliders.</summary>
    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float height = 2f;
        public float radius = 0.5f;
        [NonSerialized] internal CollisionFlags m_Flags;

        public bool isGrounded => (m_Flags & CollisionFlags.Below) != 0;

        internal override Bounds WorldBounds() =>
            BoxBounds(center, new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f));

        public CollisionFlags Move(Vector3 motion) => Engine.MoveController(this, motion);
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        [NonSerialized] public Vector3 velocity;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class Collision
    {
        internal Collider m_Collider;
        internal Rigidbody m_Rigidbody;
        /// <summary>The object hit: the other collider's Rigidbody object if it has one, else the collider's own.</summary>
        public Transform transform => m_Rigidbody != null ? m_Rigidbody.transform : m_Collider.transform;
    }
}
