// Stand-in for Unity's output devices and assets: audio, animation, particles, materials,
// textures, the camera, immediate-mode GUI and Gizmos. Nothing is rendered or heard: each keeps
// what it was told (what OnGUI and OnDrawGizmos drew in the last frame) so that it can be read.
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Material : Object { }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;

        /// <summary>Every clip played with PlayOneShot, in order.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Animator : Component
    {
        private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char ch in name) hash = hash * 31 + ch;
            return hash;
        }

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { bools[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return bools.TryGetValue(id, out bool value) && value; }
    }

    public class Animation : Component
    {
        private string playing;

        public void Play(string animation) { playing = animation; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        /// <summary>The first camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject go = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        /// <summary>For an orthographic camera: its view is 2 x orthographicSize high, as wide as the screen's aspect.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = orthographicSize, w = h * pixelWidth / pixelHeight;
            Vector3 local = new Vector3((position.x / pixelWidth * 2f - 1f) * w, (position.y / pixelHeight * 2f - 1f) * h, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public enum TextAnchor { UpperLeft, MiddleCenter }

    public class GUIStyleState
    {
        public Color textColor = new Color(0f, 0f, 0f);
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public bool wordWrap;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>Set back to white and 0 before each script's OnGUI.</summary>
        public static Color color = Color.white;
        public static int depth;

        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<(string text, Texture texture, Rect position, Color color, int depth)> drawn = new List<(string, Texture, Rect, Color, int)>();

        public static void Label(Rect position, string text, GUIStyle style) { drawn.Add((text, null, position, style.normal.textColor, depth)); }
        public static void DrawTexture(Rect position, Texture image) { drawn.Add((null, image, position, color, depth)); }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;

        /// <summary>What OnDrawGizmos drew in the last frame; a sphere's size is its radius on each axis.</summary>
        public static readonly List<(string shape, Color color, Vector3 center, Vector3 size)> drawn = new List<(string, Color, Vector3, Vector3)>();

        public static void DrawSphere(Vector3 center, float radius) { drawn.Add(("sphere", color, center, Vector3.one * radius)); }
        public static void DrawWireCube(Vector3 center, Vector3 size) { drawn.Add(("wire cube", color, center, size)); }
    }
}
