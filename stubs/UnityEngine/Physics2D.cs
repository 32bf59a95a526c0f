// Stand-in for the Unity engine: 2D box colliders and ray casts against them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual Vector2 WorldSize { get { return new Vector2(0, 0); } }

        internal bool Live { get { return enabled && !destroyed && !gameObject.destroyed && !gameObject.template; } }

        internal bool Contains(Vector2 p)
        {
            Vector3 c = transform.position;
            return Math.Abs(p.x - c.x) <= WorldSize.x / 2 && Math.Abs(p.y - c.y) <= WorldSize.y / 2;
        }

        // Distance along the ray to the box, 0 when it holds the origin, -1 when missed.
        internal float Distance(Vector2 origin, Vector2 direction)
        {
            if (Contains(origin)) return 0;
            Vector3 c = transform.position;
            float near = 0, far = float.MaxValue;
            float[] o = { origin.x, origin.y }, d = { direction.x, direction.y };
            float[] lo = { c.x - WorldSize.x / 2, c.y - WorldSize.y / 2 }, hi = { c.x + WorldSize.x / 2, c.y + WorldSize.y / 2 };
            for (int i = 0; i < 2; i++)
            {
                if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        Vector2? explicitSize;

        // The sprite's size unless set.
        public Vector2 size
        {
            get
            {
                if (explicitSize.HasValue) return explicitSize.Value;
                SpriteRenderer s = gameObject.GetComponent<SpriteRenderer>();
                return s != null && s.sprite != null ? (Vector2)s.sprite.bounds.size : new Vector2(1, 1);
            }
            set { explicitSize = value; }
        }

        internal override Vector2 WorldSize
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y)); }
        }
    }

    /// <summary>
    /// Unlike Unity's RaycastHit2D, this stub struct has no conversion to bool, so a hit is tested
    /// by comparing collider with null.
    /// </summary>
    public struct RaycastHit2D
    {
        /// <summary>
        /// Unity's RaycastHit2D also carries the hit point, normal, distance and fraction. This
        /// stub keeps only the collider, which stays null when nothing is hit.
        /// </summary>
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // A zero direction finds the collider under the point; otherwise the first one along the
        // ray, one holding the origin first. Ties go to the one nearest the camera.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            bool point = direction.x == 0 && direction.y == 0;
            Collider2D best = null;
            float bestDistance = 0;
            foreach (Collider2D c in Colliders())
            {
                float distance = point ? (c.Contains(origin) ? 0 : -1) : c.Distance(origin, direction);
                if (distance < 0) continue;
                if (best == null || distance < bestDistance || (distance == bestDistance && c.transform.position.z < best.transform.position.z))
                {
                    best = c;
                    bestDistance = distance;
                }
            }
            return new RaycastHit2D { collider = best };
        }

        // The enabled colliders of live objects.
        internal static List<Collider2D> Colliders()
        {
            List<Collider2D> all = new List<Collider2D>();
            foreach (GameObject g in Runtime.scene)
                foreach (Component c in g.components)
                    if (c is Collider2D collider && collider.Live) all.Add(collider);
            return all;
        }
    }
}
