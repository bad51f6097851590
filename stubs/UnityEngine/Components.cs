// Stand-in for the Unity engine: components that hold plain state; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                // An unknown clip name makes a new state here. Unity's indexer gives null for a
                // clip the component lacks.
                if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        /// <summary>
        /// Play only records the name, so IsPlaying stays true for it until another Play, CrossFade
        /// or Stop. In Unity, playback ends when a non-looping clip finishes.
        /// </summary>
        public void Play(string animation) => playing = animation;
        public void CrossFade(string animation) => playing = animation;
        public void Stop() => playing = null;
        public bool IsPlaying(string name) => playing == name;

        internal override Component Copy()
        {
            var a = (Animation)base.Copy();
            a.states = new Dictionary<string, AnimationState>();
            return a;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Pause or Stop, where Unity clears it when the clip ends.
        /// PlayOneShot does nothing here and never sets isPlaying.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Sprite : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// Every name gives a new Shader, never null. Unity returns null for a shader it cannot
        /// find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }

        public Color color
        {
            get => colors.TryGetValue("_Color", out Color c) ? c : Color.white;
            set => colors["_Color"] = value;
        }

        public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
        public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
        public float GetFloat(string propertyName) => floats.TryGetValue(propertyName, out float f) ? f : 0;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material mat;
        public Material material { get => mat ?? (mat = new Material(Shader.Find("Diffuse"))); set => mat = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];

        public void SetPosition(int index, Vector3 position)
        {
            if (index >= points.Length) Array.Resize(ref points, index + 1);
            points[index] = position;
        }

        public Vector3 GetPosition(int index) => points[index];
    }

    public class GUITexture : Behaviour
    {
        public Color color = Color.white;
        public Rect pixelInset;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 5;

        /// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject o in Host.objects)
                    if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        // The screen point as a camera-space offset per unit of depth (perspective) or in units (orthographic).
        Vector3 Offset(Vector3 p)
        {
            float nx = 2 * p.x / Screen.width - 1, ny = 2 * p.y / Screen.height - 1, aspect = (float)Screen.width / Screen.height;
            float half = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360);
            return new Vector3(nx * half * aspect, ny * half, 1);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 o = Offset(position);
            if (orthographic) return new Ray(transform.position + transform.rotation * new Vector3(o.x, o.y, 0), transform.forward);
            return new Ray(transform.position, transform.rotation * o);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 o = Offset(position);
            Vector3 local = orthographic ? new Vector3(o.x, o.y, position.z) : o * position.z;
            return transform.position + transform.rotation * local;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
