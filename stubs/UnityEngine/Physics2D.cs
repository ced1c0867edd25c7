// Stand-in for the Unity engine: plain 2D physics with no simulation. Forces add into a total the host
// reads, collisions and triggers are sent by the host with SendMessage, and a linecast tests circles.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        /// <summary>Every force added so far.</summary>
        public Vector2 totalForce;

        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector2 force) { totalForce += force; }
    }

    public class HingeJoint2D : Behaviour
    {
    }

    /// <summary>A circle around its transform's position, of the radius the host sets.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    /// <summary>Built by the host: the other object and the contact points.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; }
        public ContactPoint2D[] contacts { get; }
        public Transform transform { get { return gameObject.transform; } }

        public Collision2D(GameObject other, params Vector2[] points)
        {
            gameObject = other;
            contacts = points.Select(p => new ContactPoint2D { point = p }).ToArray();
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The first active collider whose circle the segment crosses, else no hit.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
        {
            var hit = new RaycastHit2D();
            float best = float.MaxValue;
            Vector2 d = end - start;
            foreach (Collider2D c in Host.Active<Collider2D>().Where(c => c.enabled))
            {
                Vector2 f = start - (Vector2)c.transform.position;
                float a = d.x * d.x + d.y * d.y, b = 2 * (f.x * d.x + f.y * d.y), k = f.x * f.x + f.y * f.y - c.radius * c.radius;
                float disc = b * b - 4 * a * k;
                if (disc < 0 || a == 0) continue;
                float t = k <= 0 ? 0 : (-b - (float)Math.Sqrt(disc)) / (2 * a);
                if (t < 0 || t > 1 || t >= best) continue;
                best = t;
                hit.collider = c;
            }
            return hit;
        }
    }
}
