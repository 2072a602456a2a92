// Stand-in for Unity's built-in components: camera, audio, animator, renderer and a plain physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Color backgroundColor;

        /// <summary>The Camera on the object tagged "MainCamera".</summary>
        public static Camera main => Engine.objects.Find(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null)?.GetComponent<Camera>();
    }

    public class AudioClip : Object { }

    /// <summary>Plays nothing aloud; keeps what it played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool isPlaying { get; private set; }
        public List<AudioClip> played = new List<AudioClip>();

        public void Play() { isPlaying = true; played.Add(clip); }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add(clip);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        Material own;
        public Material material { get => own ??= new Material(); set => own = value; }
    }

    public class Collider : Component { }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    /// <summary>Moves its object; a floor at y = 0 and a ceiling the host may set decide the flags.</summary>
    public class CharacterController : Collider
    {
        public float ceiling = float.PositiveInfinity;
        public bool isGrounded { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }

        /// <summary>
        /// Unity's Move collides with the scene's colliders, sets Sides on walls and sends
        /// OnControllerColliderHit; this stub knows only its floor and ceiling, never sets Sides
        /// and sends no hit message.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            var p = transform.position + motion;
            collisionFlags = CollisionFlags.None;
            if (p.y <= 0) { p.y = 0; collisionFlags |= CollisionFlags.Below; }
            if (p.y >= ceiling) { p.y = ceiling; collisionFlags |= CollisionFlags.Above; }
            transform.position = p;
            isGrounded = (collisionFlags & CollisionFlags.Below) != 0;
            return collisionFlags;
        }
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject { get; }
        public ControllerColliderHit(GameObject hit) { gameObject = hit; }
    }
}
