// Stand-in for the Unity engine's components and assets that the scripts use: plain physics (Rigidbody,
// a sphere Collider), silent audio that keeps real timing, Animator parameters, renderers and placeholders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        /// <summary>
        /// No gravity acts here, unlike Unity's Rigidbody, which uses gravity by default, so
        /// velocity changes only through AddForce.
        /// </summary>
        public Vector3 velocity;
        public float mass = 1;

        public void AddForce(Vector3 force) => velocity += force * (Time.deltaTime / mass);
    }

    /// <summary>A sphere round its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class MeshRenderer : Component
    {
        public Material[] materials = { new Material() };

        internal override Component Clone()
        {
            var copy = (MeshRenderer)base.Clone();
            copy.materials = materials.Select(m => new Material { name = m.name, color = m.color }).ToArray();
            return copy;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds.</summary>
        public float length;
    }

    /// <summary>Plays nothing aloud, but is playing for as long as its clips last.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        float clipEnd;
        float oneShotEnd;

        public bool isPlaying => playing && (loop || Time.time < clipEnd) || Time.time < oneShotEnd;

        public void Play()
        {
            playing = true;
            clipEnd = Time.time + clip.length;
            Engine.Log(gameObject.name + " plays " + clip.name);
        }

        public void Stop()
        {
            playing = false;
            oneShotEnd = 0;
        }

        public void PlayOneShot(AudioClip clip)
        {
            oneShotEnd = Math.Max(oneShotEnd, Time.time + clip.length);
            Engine.Log(gameObject.name + " plays " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && (bool)value;

        public float GetFloat(string name) => parameters.TryGetValue(name, out var value) ? (float)value : 0;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped here, while Unity's RangeAttribute keeps them as min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }
}
