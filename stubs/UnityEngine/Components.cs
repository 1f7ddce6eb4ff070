// Stands in for the Unity engine, which can't run here: sprites, animators, bodies and colliders.
// There is no physics world: no gravity, no motion and no contact finding; the host names the contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /** A blank placeholder for a piece of art, known by its name. */
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /** Keeps the parameters that the scripts set; it plays no animation. */
    public class Animator : Component
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    /** A body whose velocity is what the scripts gave it. */
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        // a force acts for one fixed step of 0.02 s, an impulse at once
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            // Unlike Unity, there is no gravity here, so a velocity stays until a script changes
            // it.
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : 0.02f);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public class Collision2D
    {
        public Collider2D collider; // the other object's collider
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /** Finds the nearest box of an active object that the ray crosses within the distance. */
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            RaycastHit2D hit = new RaycastHit2D();
            Vector2 d = direction / direction.magnitude;
            float best = float.PositiveInfinity;
            foreach (BoxCollider2D b in Object.FindObjectsOfType<BoxCollider2D>())
            {
                Vector3 s = b.transform.lossyScale;
                Vector3 c = b.transform.position + Vector3.Scale(s, b.offset);
                float near = 0, far = distance;
                Cross(origin.x, d.x, c.x, Math.Abs(b.size.x * s.x) / 2, ref near, ref far);
                Cross(origin.y, d.y, c.y, Math.Abs(b.size.y * s.y) / 2, ref near, ref far);
                if (near <= far && near < best)
                {
                    best = near;
                    hit.collider = b;
                }
            }
            return hit;
        }

        // narrows [near, far] to the part of the ray inside the box's slab on one axis
        static void Cross(float o, float d, float center, float half, ref float near, ref float far)
        {
            if (d == 0)
            {
                if (Math.Abs(o - center) > half)
                {
                    near = float.PositiveInfinity;
                }
                return;
            }
            float a = (center - half - o) / d, b = (center + half - o) / d;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
        }
    }
}
