// A stand-in for Unity, not the engine: bodies, circle colliders, the camera and the animator's values.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        /// <summary>
        /// Mass is ignored in this stub, unlike Unity, which divides the force by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity += force * Engine.FixedStep;
        }
    }

    // Every collider is a circle: radius times |localScale.x|.
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;

        internal float Reach => radius * Math.Abs(transform.localScale.x);
    }

    public class CapsuleCollider2D : Collider2D
    {
    }

    public struct RaycastHit2D
    {
        public Transform transform { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>
        /// Direction is ignored in this stub: it returns only colliders overlapping the circle at
        /// origin, whereas Unity sweeps the circle along direction.
        /// </summary>
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction)
        {
            return Engine.Colliders().Where(c => Engine.Overlap(origin, radius, c)).Select(c => new RaycastHit2D { transform = c.transform }).ToArray();
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        internal override void Copied()
        {
            bools = new Dictionary<string, bool>(bools);
        }
    }

    // A 1920 x 1080 screen showing 54 pixels a unit around the camera.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                Camera camera = go == null ? null : go.GetComponent<Camera>();
                return camera != null && camera.enabled ? camera : null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(transform.position.x + (position.x - 960) / 54, transform.position.y + (position.y - 540) / 54, transform.position.z);
        }
    }
}
