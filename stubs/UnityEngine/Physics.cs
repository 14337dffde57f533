// Stand-in for the Unity engine, which can't run here: box colliders, ray casts against them, layers and rigid bodies.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction.normalized);
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Transform transform;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    // Axis-aligned: the object's rotation is not applied.
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 worldCenter => transform.position + center;

        // Boxes whose faces only touch do not overlap.
        internal bool Overlaps(BoxCollider other)
        {
            Vector3 d = worldCenter - other.worldCenter, s = size + other.size;
            return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z;
        }
    }

    public struct LayerMask
    {
        int mask;
        static string[] layers;
        public static implicit operator int(LayerMask layerMask) => layerMask.mask;
        public static implicit operator LayerMask(int mask) => new LayerMask { mask = mask };

        // The layers are the project's settings, listed in order in ProjectSettings/TagManager.asset.
        public static int NameToLayer(string layerName)
        {
            layers ??= File.ReadLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"))
                .SkipWhile(l => l.Trim() != "layers:").Skip(1).TakeWhile(l => l.TrimStart().StartsWith("-"))
                .Select(l => l.Trim().TrimStart('-').Trim()).ToArray();
            return Array.IndexOf(layers, layerName);
        }
    }

    public static class Physics
    {
        // The nearest box on the mask's layers that the ray enters within maxDistance; a box that holds the origin is passed over.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            bool found = false;
            foreach (BoxCollider box in Engine.Boxes().Where(b => (layerMask & 1 << b.gameObject.layer) != 0))
            {
                Vector3 o = ray.origin - box.worldCenter;
                float[] origin = { o.x, o.y, o.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                int axis = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (direction[i] == 0)
                    {
                        if (Math.Abs(origin[i]) > half[i])
                            exit = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (-half[i] - origin[i]) / direction[i], t2 = (half[i] - origin[i]) / direction[i];
                    if (Math.Min(t1, t2) > enter)
                        (enter, axis) = (Math.Min(t1, t2), i);
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter < 0 || enter > exit || enter > nearest)
                    continue;
                float[] normal = new float[3];
                normal[axis] = -Math.Sign(direction[axis]);
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * enter, normal = new Vector3(normal[0], normal[1], normal[2]), transform = box.transform };
                nearest = enter;
                found = true;
            }
            return found;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// These are plain fields with no physics step behind them. AddForce changes velocity at
        /// once, and neither gravity nor velocity ever moves position. Unity applies forces and
        /// moves bodies during its physics steps.
        /// </summary>
        public Vector3 position, velocity;
        public float mass = 1;
        // A force acts for one physics step.
        public void AddForce(Vector3 force) => velocity = velocity + force * (Time.fixedDeltaTime / mass);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position, velocity;
        public float mass = 1;
        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Time.fixedDeltaTime / mass, velocity.y + force.y * Time.fixedDeltaTime / mass);
    }
}
