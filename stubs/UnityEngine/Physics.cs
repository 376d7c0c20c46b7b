// A plain stand-in for the Unity engine, which can't be had here: 2D physics. Every collider is a
// circle at its object's position; bodies move by their velocity, with no gravity and no collision
// response. Contacts are delivered by the host with GameObject.SendMessage.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>Changes the velocity by the force times the 0.02 s step, for a mass of 1.</summary>
        public void AddForce(Vector2 force) => velocity += force * 0.02f;
    }

    public enum RigidbodyConstraints2D { None }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider?.transform;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collision2D(GameObject other) => gameObject = other;
    }

    public static class Physics2D
    {
        /// <summary>The first collider in the mask whose circle meets the given one.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Colliders(layerMask).FirstOrDefault(c => Distance(c, point) <= radius + c.radius);

        /// <summary>Hits a collider in the mask whose circle holds the ray's origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) =>
            new RaycastHit2D { collider = Colliders(layerMask).FirstOrDefault(c => Distance(c, origin) <= c.radius) };

        static IEnumerable<Collider2D> Colliders(int layerMask) => Engine.objects
            .Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
            .SelectMany(g => g.components.OfType<Collider2D>())
            .Where(c => c.enabled);

        static float Distance(Collider2D c, Vector2 point)
        {
            Vector2 at = c.transform.position;
            double dx = at.x - point.x, dy = at.y - point.y;
            return (float)System.Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
