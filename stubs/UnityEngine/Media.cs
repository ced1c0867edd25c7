// Stand-in for the Unity engine: audio, sprites, textures and the UI components. Nothing is drawn or heard;
// each keeps the state the scripts set so the host can read it.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool paused;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
        public void UnPause() { if (paused) { isPlaying = true; paused = false; } }
    }

    public class Sprite : Object
    {
        public Bounds bounds;

        public Sprite(Vector3 size) { bounds = new Bounds(Vector3.zero, size); }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Texture : Object
    {
    }

    /// <summary>Holds the image file's bytes as downloaded.</summary>
    public class Texture2D : Texture
    {
        public byte[] data;

        public Texture2D(byte[] data) { this.data = data; }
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
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
