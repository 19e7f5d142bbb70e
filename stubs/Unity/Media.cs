/*
 * Stand-in for Unity's art and sound: Sprite, Texture/Texture2D/RenderTexture (sizes only, no
 * pixels), SpriteRenderer and LineRenderer (plain data), AudioClip, AudioSource (playing state
 * follows Time.time and the clip's length) and AudioListener.
 */
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
        protected Texture() { name = ""; }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        public TextureFormat format = TextureFormat.RGBA32;
        /// <summary>Where the last ReadPixels read from (no pixels are kept).</summary>
        public Rect readRect;
        public RenderTexture readFrom;
        public bool applied;
        Texture2D() { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; this.format = format; }
        public void ReadPixels(Rect source, int destX, int destY) { readRect = source; readFrom = RenderTexture.active; applied = false; }
        public void Apply() { applied = true; }
    }

    public class RenderTexture : Texture
    {
        public int depth;
        public static RenderTexture active;
        RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        Sprite() { }
        /// <summary>A sprite over part of a texture; named after the texture, or "Sprite".</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            string n = texture != null && !string.IsNullOrEmpty(texture.name) ? texture.name : "Sprite";
            return new Sprite { name = n, texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
        }
    }

    public class Renderer : Behaviour
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = Vector2.one;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];
        public float startWidth = 1, endWidth = 1;
        public Color startColor = Color.white, endColor = Color.white;

        /// <summary>Resizing keeps the existing points; new ones are zero.</summary>
        public int positionCount
        {
            get { return positions.Length; }
            set { Vector3[] p = new Vector3[Math.Max(0, value)]; Array.Copy(positions, p, Math.Min(p.Length, positions.Length)); positions = p; }
        }
        public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < positions.Length) positions[index] = position; }
        public Vector3 GetPosition(int index) { return index >= 0 && index < positions.Length ? positions[index] : Vector3.zero; }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds; the host may set it (placeholders last one second).</summary>
        public float length = 1;
        AudioClip() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public float volume = 1;
        [NonSerialized] bool playing;
        [NonSerialized] float startTime;

        /// <summary>From Play until the clip's length has passed (looping: until Stop or the object is deactivated).</summary>
        public bool isPlaying
        {
            get { return playing && clip && isActiveAndEnabled && (loop || Time.time < startTime + clip.length - 1e-5f); }
        }
        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            playing = clip;
            startTime = Time.time;
        }
        public void Stop() { playing = false; }
        void OnDisable() { playing = false; }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }
}

namespace UnityEngine.Experimental.Rendering
{
    public enum GraphicsFormat { None }
}
