// Stands in for the Unity engine: rigid bodies and sphere colliders, stepped once a fixed frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // The engine's default mode with a mass of 1: the force acts for one fixed step.
        public void AddForce(Vector3 force) => velocity = velocity + force * Time.fixedDeltaTime;
    }

    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject other) => gameObject = other;
    }

    static class Physics
    {
        internal static readonly HashSet<(SphereCollider, SphereCollider)> contacts = new HashSet<(SphereCollider, SphereCollider)>();

        // Moves the bodies, then sends OnCollisionEnter to both objects of each pair that has just touched.
        internal static void Step()
        {
            var live = Engine.Active().ToList();
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
            }
            var spheres = live.Select(o => o.GetComponent<SphereCollider>()).Where(c => c != null).ToList();
            for (int i = 0; i < spheres.Count; i++)
            {
                for (int j = i + 1; j < spheres.Count; j++)
                {
                    var (a, b) = (spheres[i], spheres[j]);
                    if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null)
                    {
                        continue;
                    }
                    if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
                    {
                        contacts.Remove((a, b));
                    }
                    else if (contacts.Add((a, b)))
                    {
                        Engine.SendTo(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                        Engine.SendTo(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                    }
                }
            }
        }
    }
}
