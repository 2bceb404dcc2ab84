// Stand-in for Unity, written for these scripts. Plain 2D physics: gravity, axis-aligned boxes, contacts, triggers.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only box colliders take part, and gravity is a fixed -9.81 times gravityScale, without
    /// Unity's settable Physics2D.gravity.
    /// </summary>
    public static class Physics2D
    {
        private const float Tolerance = 0.01f;
        private static HashSet<(Box, Box)> _contacts = new HashSet<(Box, Box)>();

        /// <summary>
        /// The layer mask must be given here; Unity's overload without it checks all layers.
        /// </summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            var circle = new Box { Min = point, Max = point };
            return Boxes().Find(box => (layerMask & (1 << box.Collider.gameObject.layer)) != 0
                && Overlap(circle, box) is var (x, y) && x * x + y * y <= radius * radius)?.Collider;
        }

        internal static void Reset() => _contacts.Clear();

        internal static void Step()
        {
            var dt = Time.fixedDeltaTime;
            foreach (var go in Engine.Objects.ToArray())
            {
                var body = go.GetComponent<Rigidbody2D>();
                if (body != null && body.simulated && go.activeInHierarchy)
                {
                    body.velocity += body.isKinematic ? Vector2.zero : new Vector2(0, -9.81f * body.gravityScale * dt);
                    body.transform.position += (Vector3)(body.velocity * dt);
                }
            }
            var boxes = Boxes();
            foreach (var box in boxes.Where(b => b.Body is { isKinematic: false } && !b.Collider.isTrigger))
            {
                boxes.ForEach(other => PushOut(box, other));
            }
            boxes.ForEach(box => (box.Min, box.Max) = box.Collider.Bounds());
            var touching = new HashSet<(Box, Box)>();
            for (var i = 0; i < boxes.Count; i++)
            {
                for (var j = 0; j < boxes.Count && boxes[i].Body is not null; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    var (x, y) = Overlap(a, b);
                    if (ReferenceEquals(a.Body, b.Body) || (b.Body is not null && j < i) || x < -Tolerance || y < -Tolerance)
                    {
                        continue;
                    }
                    // Triggers only ever get OnTriggerStay2D while the boxes overlap; Unity also
                    // sends OnTriggerEnter2D and OnTriggerExit2D.
                    if (a.Collider.isTrigger || b.Collider.isTrigger)
                    {
                        if (x > 0 && y > 0)
                        {
                            Tell(a, "OnTriggerStay2D", b.Collider);
                            Tell(b, "OnTriggerStay2D", a.Collider);
                        }
                    }
                    else if (Mathf.Max(x, y) > Tolerance && (!a.Body.isKinematic || b.Body is { isKinematic: false }))
                    {
                        touching.Add((a, b));
                    }
                }
            }
            // Solid contacts only get enter and exit messages; Unity also sends OnCollisionStay2D
            // each step they touch.
            Contacts(touching, _contacts, "OnCollisionEnter2D");
            Contacts(_contacts, touching, "OnCollisionExit2D");
            _contacts = touching;
        }

        private static void Contacts(HashSet<(Box, Box)> pairs, HashSet<(Box, Box)> except, string message)
        {
            foreach (var (a, b) in pairs.Except(except))
            {
                Tell(a, message, new Collision2D(b.Owner));
                Tell(b, message, new Collision2D(a.Owner));
            }
        }

        // Active, enabled boxes with the body each belongs to (on its object or a parent); none of bodies not simulated.
        private static List<Box> Boxes()
        {
            var list = new List<Box>();
            foreach (var collider in Engine.Objects.SelectMany(go => go.Components.OfType<BoxCollider2D>()).Where(c => c.isActiveAndEnabled))
            {
                var t = collider.transform;
                while (t != null && t.GetComponent<Rigidbody2D>() == null)
                {
                    t = t.parent;
                }
                var body = t?.GetComponent<Rigidbody2D>();
                if (body == null || body.simulated)
                {
                    var (min, max) = collider.Bounds();
                    list.Add(new Box { Collider = collider, Body = body, Min = min, Max = max });
                }
            }
            return list;
        }

        private static (float X, float Y) Overlap(Box a, Box b) =>
            (Mathf.Min(a.Max.x, b.Max.x) - Mathf.Max(a.Min.x, b.Min.x), Mathf.Min(a.Max.y, b.Max.y) - Mathf.Max(a.Min.y, b.Min.y));

        // Moves a dynamic body out of a solid box along the shallower axis; it loses its speed into that box.
        private static void PushOut(Box box, Box other)
        {
            var (x, y) = Overlap(box, other);
            if (ReferenceEquals(other.Body, box.Body) || other.Collider.isTrigger || x <= 0 || y <= 0)
            {
                return;
            }
            var body = box.Body;
            var (v, p, offset) = (body.velocity, body.transform.position, box.Collider.offset);
            var own = box.Collider.transform == body.transform;
            if (x < y)
            {
                var moved = Moved(p.x, box.Min.x, box.Max.x, other.Min.x, other.Max.x, offset.x, own, out var side);
                body.transform.position = new Vector3(moved, p.y, p.z);
                body.velocity = new Vector2(v.x * side < 0 ? 0 : v.x, v.y);
            }
            else
            {
                var moved = Moved(p.y, box.Min.y, box.Max.y, other.Min.y, other.Max.y, offset.y, own, out var side);
                body.transform.position = new Vector3(p.x, moved, p.z);
                body.velocity = new Vector2(v.x, v.y * side < 0 ? 0 : v.y);
            }
            (box.Min, box.Max) = box.Collider.Bounds();
        }

        // The body's coordinate once its box sits just outside the other one, on the side where it is.
        private static float Moved(float position, float min, float max, float otherMin, float otherMax, float offset, bool own, out int side)
        {
            side = min + max < otherMin + otherMax ? -1 : 1;
            var center = side < 0 ? otherMin - (max - min) / 2 : otherMax + (max - min) / 2;
            return own ? center - offset : position + center - (min + max) / 2;
        }

        // Sends to the collider's object, and to its body's object when that is another one.
        private static void Tell(Box box, string message, object argument)
        {
            foreach (var target in new[] { box.Collider.gameObject, box.Owner }.Distinct())
            {
                foreach (var component in target.Components.ToArray())
                {
                    if (!component.Destroyed)
                    {
                        Engine.Send(component, message, argument);
                    }
                }
            }
        }

        private sealed class Box
        {
            public BoxCollider2D Collider;
            public Rigidbody2D Body;
            public Vector2 Min;
            public Vector2 Max;

            public GameObject Owner => Body != null ? Body.gameObject : Collider.gameObject;

            public override bool Equals(object other) => other is Box box && ReferenceEquals(box.Collider, Collider);
            public override int GetHashCode() => Collider.GetHashCode();
        }
    }
}
