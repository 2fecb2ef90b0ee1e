// Stand-in for the Unity engine's physics: sphere and box colliders (boxes stay axis-aligned),
// trigger messages each frame, Raycast and OverlapSphere; no rigid bodies and no collisions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        internal Vector3 worldCenter;
        // Where it stands in the world, measured once each time the colliders are gathered.
        internal virtual void Measure() { worldCenter = transform.TransformPoint(center); }
        internal bool live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal float worldRadius;
        internal override void Measure()
        {
            base.Measure();
            Vector3 s = transform.lossyScale;
            worldRadius = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal Vector3 half;
        internal override void Measure()
        {
            base.Measure();
            Vector3 s = Vector3.Scale(size, transform.lossyScale);
            half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            var list = new List<Collider>();
            foreach (GameObject g in Engine.objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider col && col.enabled)
                        {
                            col.Measure();
                            list.Add(col);
                        }
            return list;
        }

        /// <summary>
        /// Each overlap of a trigger with another collider sends OnTriggerEnter on its first frame,
        /// OnTriggerStay every frame and OnTriggerExit when it ends, to both objects.
        /// </summary>
        internal static void Triggers()
        {
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && !ReferenceEquals(all[i].gameObject, all[j].gameObject) && Overlap(all[i], all[j]))
                        now.Add((all[i], all[j]));
            foreach (var pair in now)
            {
                if (!touching.Contains(pair)) Message("OnTriggerEnter", pair);
                Message("OnTriggerStay", pair);
            }
            foreach (var pair in touching)
                if (!now.Contains(pair)) Message("OnTriggerExit", pair);
            touching = now;
        }

        static void Message(string name, (Collider a, Collider b) pair)
        {
            if (!pair.a.live || !pair.b.live) return;
            Engine.Send(pair.a.gameObject, name, pair.b, true, false);
            if (pair.a.live && pair.b.live) Engine.Send(pair.b.gameObject, name, pair.a, true, false);
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa) return Distance(b, sa.worldCenter) < sa.worldRadius;
            if (b is SphereCollider sb) return Distance(a, sb.worldCenter) < sb.worldRadius;
            BoxCollider ba = (BoxCollider)a, bb = (BoxCollider)b;
            Vector3 d = ba.worldCenter - bb.worldCenter, h = ba.half + bb.half;
            return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
        }

        // How far a point lies outside a collider's surface (from its centre for a sphere).
        static float Distance(Collider c, Vector3 p)
        {
            if (c is SphereCollider s) return Math.Max(0, Vector3.Distance(p, s.worldCenter) - s.worldRadius);
            BoxCollider b = (BoxCollider)c;
            Vector3 o = b.worldCenter, h = b.half;
            Vector3 q = new Vector3(Math.Clamp(p.x, o.x - h.x, o.x + h.x), Math.Clamp(p.y, o.y - h.y, o.y + h.y), Math.Clamp(p.z, o.z - h.z, o.z + h.z));
            return Vector3.Distance(p, q);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c => Distance(c, position) < radius).ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            // The default mask here is every layer, so layer 2 counts too; Unity's overload
            // without a mask uses DefaultRaycastLayers, which leaves out the Ignore Raycast layer.
            return Raycast(ray, out hit, distance, ~0);
        }

        /// <summary>The nearest hit along the ray among the colliders on the mask's layers.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = Enter(c, ray);
                if (t >= 0 && t <= distance && t < hit.distance)
                    hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
            }
            return hit.collider != null;
        }

        static float Enter(Collider c, Ray r)
        {
            if (c is SphereCollider s)
            {
                Vector3 m = r.origin - s.worldCenter;
                float b = Vector3.Dot(m, r.direction), cc = Vector3.Dot(m, m) - s.worldRadius * s.worldRadius;
                float disc = b * b - cc;
                return disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
            }
            BoxCollider box = (BoxCollider)c;
            Vector3 lo = box.worldCenter - box.half, hi = box.worldCenter + box.half;
            float tmin = float.MinValue, tmax = float.MaxValue;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
            float[] l = { lo.x, lo.y, lo.z }, h = { hi.x, hi.y, hi.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-7f) { if (o[i] < l[i] || o[i] > h[i]) return -1; continue; }
                float t1 = (l[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmin <= tmax ? tmin : -1;
        }
    }
}
