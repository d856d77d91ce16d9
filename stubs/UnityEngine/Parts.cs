// Stand-in for the game engine: animation, sound, bodies, colliders, renderers and cameras.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once, Loop }

    public class AudioClip : Object { }

    public class Material : Object { }

    public class Mesh : Object
    {
        public Bounds bounds;
    }

    public class AnimationState
    {
        public WrapMode wrapMode;
        public float speed = 1;
        public float normalizedTime;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        internal string playing;
        public WrapMode wrapMode;

        public AnimationState this[string name]
        {
            get
            {
                // A name never set up gets a fresh state with speed 1, so Play always returns
                // true; Unity's indexer gives null and Play false for a clip the Animation lacks.
                if (!clips.TryGetValue(name, out var state)) clips[name] = state = new AnimationState();
                return state;
            }
        }

        public bool Play(string name)
        {
            playing = name;
            return this[name] != null;
        }

        /// <summary>
        /// Switches at once and ignores fadeLength; Unity blends the clips over that time.
        /// </summary>
        public void CrossFade(string name, float fadeLength = 0.3f) => Play(name);
    }

    public class AudioSource : Behaviour
    {
        /// <summary>A clip of the scene's own that plays on its own until stopped.</summary>
        public bool isPlaying;

        public void PlayOneShot(AudioClip clip) => Engine.Say(gameObject.name, "sound " + clip?.name);

        public void Stop()
        {
            if (isPlaying) Engine.Say(gameObject.name, "sound stops");
            isPlaying = false;
        }
    }

    public class Camera : Behaviour { }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Say(gameObject.name, "particles play");
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1, drag;
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        /// <summary>The box that the collider fills, in its object's own space.</summary>
        internal abstract Bounds Box { get; }

        public Bounds bounds
        {
            get
            {
                Bounds box = Box, world = new Bounds { min = transform.TransformPoint(box.min) };
                world.max = world.min;
                for (int corner = 0; corner < 8; corner++)
                {
                    var p = transform.TransformPoint(new Vector3((corner & 1) == 0 ? box.min.x : box.max.x,
                        (corner & 2) == 0 ? box.min.y : box.max.y, (corner & 4) == 0 ? box.min.z : box.max.z));
                    world.min = Vector3.Min(world.min, p);
                    world.max = Vector3.Max(world.max, p);
                }
                return world;
            }
        }

        internal static Bounds Around(Vector3 center, Vector3 size) => new Bounds { min = center - size * 0.5f, max = center + size * 0.5f };
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Bounds Box => Around(center, size);
    }

    public class MeshCollider : Collider
    {
        public bool convex, smoothSphereCollisions;
        internal override Bounds Box => ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh.bounds;
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }

    public class WheelCollider : Collider
    {
        public float radius, suspensionDistance;
        public WheelFrictionCurve forwardFriction, sidewaysFriction;
        internal override Bounds Box => Around(Vector3.zero, Vector3.one * (2 * radius));
    }
}
