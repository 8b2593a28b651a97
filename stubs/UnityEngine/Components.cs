// Stand-in for the Unity engine, so that the scripts run outside Unity: bodies, colliders, animation, sound and camera.
// No physics moves or collides bodies, nothing is drawn and no sound is heard: the host sends the contacts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        /// <summary>One step of Unity's default force mode on a body of mass 1: f · 0.02 added to the velocity.</summary>
        public void AddForce(Vector2 force) =>
            velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
    }

    /// <summary>A box at the object's position, as large as its scale.</summary>
    public class Collider2D : Component
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public readonly GameObject gameObject;

        public Collision2D(GameObject other) => gameObject = other;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>Hits the first collider on a masked layer whose box the segment crosses.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            foreach (var collider in Engine.objects.Where(o => (layerMask & 1 << o.layer) != 0)
                         .SelectMany(o => o.components.OfType<Collider2D>()))
            {
                Vector2 center = collider.transform.position, size = collider.transform.lossyScale;
                float enter = 0, exit = 1;
                bool Slab(float from, float to, float middle, float extent)
                {
                    float low = middle - System.Math.Abs(extent) / 2, high = middle + System.Math.Abs(extent) / 2;
                    if (from == to) return from >= low && from <= high;
                    float a = (low - from) / (to - from), b = (high - from) / (to - from);
                    enter = System.Math.Max(enter, System.Math.Min(a, b));
                    exit = System.Math.Min(exit, System.Math.Max(a, b));
                    return enter <= exit;
                }
                if (Slab(start.x, end.x, center.x, size.x) && Slab(start.y, end.y, center.y, size.y))
                    return new RaycastHit2D { collider = collider };
            }
            return default;
        }
    }

    /// <summary>Gives each layer name its own number.</summary>
    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default" };

        public static int NameToLayer(string layerName)
        {
            if (!names.Contains(layerName)) names.Add(layerName);
            return names.IndexOf(layerName);
        }
    }

    /// <summary>Keeps the parameters that the scripts set.</summary>
    public class Animator : Component
    {
        Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public bool GetBool(string name) => GetFloat(name) != 0;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? v : 0;
        public int GetInteger(string name) => (int)GetFloat(name);

        internal override Component CopyTo(GameObject target)
        {
            var copy = (Animator)base.CopyTo(target);
            copy.parameters = new Dictionary<string, float>(parameters);
            return copy;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    /// <summary>Records the clips it played.</summary>
    public class AudioSource : Component
    {
        public float volume = 1;
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add(clip);

        internal override Component CopyTo(GameObject target)
        {
            var copy = (AudioSource)base.CopyTo(target);
            copy.played = new List<AudioClip>();
            return copy;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Camera : Component
    {
        public float orthographicSize;
    }
}
