// Stand-in for Unity's physics, audio, animation, particle and camera components; they keep the
// state that the game's scripts read and play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        /// <summary>
        /// Without a shape this gives a zero-size box at the object's position, unlike Unity, whose
        /// bounds enclose the collider's world-space shape.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                Vector3 e = Vector3.Scale(size, transform.lossyScale) * 0.5f;
                Quaternion r = transform.rotation;
                return new Bounds(transform.TransformPoint(center), 2f * (Abs(r * new Vector3(e.x, 0, 0)) + Abs(r * new Vector3(0, e.y, 0)) + Abs(r * new Vector3(0, 0, e.z))));
            }
        }
        static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
    }

    public class WheelCollider : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public struct ContactPoint { public Vector3 normal; }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public static partial class Host
    {
        // Once a frame: bodies move by their velocity, then overlaps are reported.
        static void Physics()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (Component c in components.ToArray())
            {
                Rigidbody body = c as Rigidbody;
                if (body != null && !body.isKinematic && c.gameObject.activeInHierarchy) c.transform.position += body.velocity * Time.deltaTime;
                if (c is Collider && ((Collider)c).enabled && c.gameObject.activeInHierarchy) colliders.Add((Collider)c);
            }
            // Each collider's body and bounds, once a step.
            Rigidbody[] bodies = new Rigidbody[colliders.Count];
            Bounds[] bounds = new Bounds[colliders.Count];
            for (int i = 0; i < colliders.Count; i++) { bodies[i] = colliders[i].attachedRigidbody; bounds[i] = colliders[i].bounds; }
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = bodies[i], rb = bodies[j];
                    if ((ra == null && rb == null) || ra == rb || a.dead || b.dead || !bounds[i].Intersects(bounds[j])) continue;
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(pair);
                    // Only Enter and Stay are sent; unlike Unity, no OnTriggerExit,
                    // OnCollisionStay or OnCollisionExit is ever raised here.
                    bool first = !touching.Contains(pair);
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (first) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
                        Tell(a, "OnTriggerStay", b);
                        Tell(b, "OnTriggerStay", a);
                    }
                    else if (first)
                    {
                        Vector3 va = ra ? ra.velocity : Vector3.zero, vb = rb ? rb.velocity : Vector3.zero, n = Normal(bounds[i], bounds[j]);
                        Tell(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = va - vb, contacts = new[] { new ContactPoint { normal = n } } });
                        Tell(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = vb - va, contacts = new[] { new ContactPoint { normal = n * -1f } } });
                    }
                }
            touching = now;
        }

        // The axis of least overlap, pointing from b to a.
        static Vector3 Normal(Bounds a, Bounds b)
        {
            float x = Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x);
            float y = Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y);
            float z = Math.Min(a.max.z, b.max.z) - Math.Max(a.min.z, b.min.z);
            Vector3 d = a.center - b.center;
            if (x <= y && x <= z) return new Vector3(d.x < 0 ? -1 : 1, 0, 0);
            if (y <= z) return new Vector3(0, d.y < 0 ? -1 : 1, 0);
            return new Vector3(0, 0, d.z < 0 ? -1 : 1);
        }

        static void Tell(Collider self, string message, object other)
        {
            self.gameObject.SendMessage(message, other);
            Rigidbody body = self.attachedRigidbody;
            if (body && body.gameObject != self.gameObject) body.gameObject.SendMessage(message, other);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { foreach (Camera c in Host.Active<Camera>()) if (c.tag == "MainCamera") return c; return null; }
        }
    }

    public static class AudioListener { public static float volume = 1f; }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name };
    }

    public class AudioSource : Behaviour
    {
        AudioClip playing;
        public bool isPlaying { get; private set; }
        public AudioClip clip { get => playing; set { playing = value; isPlaying = false; } }
        /// <summary>
        /// isPlaying stays true until clip is assigned again, unlike Unity, where it turns false
        /// once the clip has finished.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => name == state;
    }

    public class Animator : Behaviour
    {
        string state = "";
        public void Play(string stateName) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public class ParticleSystem : Component
    {
        bool emitting = true;
        public EmissionModule emission => new EmissionModule { system = this };
        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }
}
