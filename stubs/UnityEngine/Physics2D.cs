// Plain stand-in of the Unity engine: bodies, boxes and contacts, with no gravity and no pushing
// apart; not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        public Bounds bounds => new Bounds(new Vector2(transform.position.x, transform.position.y), size);
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public struct Bounds
    {
        public Vector2 center, size;

        public Bounds(Vector2 center, Vector2 size)
        {
            this.center = center;
            this.size = size;
        }

        internal bool Intersects(Bounds other)
        {
            // Strict less-than, so boxes whose edges only meet do not intersect; Unity's
            // Bounds.Intersects counts touching edges.
            return Math.Abs(center.x - other.center.x) * 2 < size.x + other.size.x
                && Math.Abs(center.y - other.center.y) * 2 < size.y + other.size.y;
        }
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // The box swept from origin along direction; the angle is not used.
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            Vector2 move = direction * distance;
            Bounds swept = new Bounds(new Vector2(origin.x + move.x / 2, origin.y + move.y / 2),
                new Vector2(size.x + Math.Abs(move.x), size.y + Math.Abs(move.y)));
            // Takes the first matching collider in scene order, not the nearest along the
            // direction as Unity's BoxCast returns.
            Collider2D hit = Colliders().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.bounds.Intersects(swept));
            return new RaycastHit2D { collider = hit };
        }

        static List<Collider2D> Colliders()
        {
            return SceneManager.objects.Where(o => o.activeInHierarchy)
                .Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
        }

        // Moves every active body one frame of time, then tells both sides of each new overlap.
        internal static void Step(float time)
        {
            foreach (GameObject o in SceneManager.objects.Where(o => o.activeInHierarchy))
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    o.transform.localPosition += new Vector3(body.velocity.x * time, body.velocity.y * time, 0);
                }
            }
            List<Collider2D> all = Colliders();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    if (all[i].bounds.Intersects(all[j].bounds) && now.Add((all[i], all[j])) && !touching.Contains((all[i], all[j])))
                    {
                        Enter(all[i], all[j]);
                    }
                }
            }
            touching = now;
        }

        static void Enter(Collider2D a, Collider2D b)
        {
            // Messages go to any new overlapping pair, even two without a Rigidbody2D, where Unity
            // sends none.
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.Send("OnTriggerEnter2D", b);
                b.gameObject.Send("OnTriggerEnter2D", a);
            }
            else
            {
                a.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                b.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
            }
        }
    }
}
