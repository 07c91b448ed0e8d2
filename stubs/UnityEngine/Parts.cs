// Stand-in for the Unity engine (UnityEngine): renderers, sound, particles, animation, physics and events.
// Nothing is drawn or heard here; each part keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>No sound device: playing does nothing.</summary>
    public class AudioSource : Behaviour
    {
        public void Play() { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    /// <summary>Nothing is animated here: the parameters are not kept.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;

        public void SetBool(string name, bool value) { }

        public void SetFloat(string name, float value) { }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    /// <summary>The legacy Animation: it plays its clip for the clip's length; with no clip it loops until Stop.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        bool playing;
        float startTime;

        public bool isPlaying => playing && (clip == null || Time.time - startTime < clip.length);

        /// <summary>Starts the clip; one already playing goes on from where it is.</summary>
        public void Play()
        {
            if (isPlaying) return;
            playing = true;
            startTime = Time.time;
        }

        public void Stop() => playing = false;
    }

    /// <summary>A circle in the x-y plane.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    /// <summary>A sphere.</summary>
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}
