// Stands in for the Unity engine (UnityEngine): assets, audio, resources and WWW, with only the
// members that the game's scripts call. Not Unity's code; nothing is rendered, decoded or heard.
using System;
using System.IO;

namespace UnityEngine
{
    public class Material : Object { }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        /// <summary>A block of pixels, row by row from the bottom, as SetPixels takes them.</summary>
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(Color[] colors)
        {
            colors.CopyTo(pixels, 0);
        }

        public void Apply() { }
    }

    /// <summary>Ready at once; once played, it plays for one second.</summary>
    public class MovieTexture : Texture
    {
        float end = -1f;

        public AudioClip audioClip { get; internal set; }
        public bool isReadyToPlay { get { return true; } }
        public bool isPlaying { get { return Time.realtimeSinceStartup < end; } }

        public void Play()
        {
            end = Time.realtimeSinceStartup + 1f;
        }
    }

    /// <summary>Prints its volume when it changes and the clip that it plays.</summary>
    public class AudioSource : Component
    {
        float? shownVolume;

        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public float volume
        {
            get { return shownVolume ?? 1f; }
            set
            {
                if (value != shownVolume)
                    Console.WriteLine("AudioSource " + gameObject.name + " volume " + value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                shownVolume = value;
            }
        }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("AudioSource " + gameObject.name + " plays " + (clip != null ? clip.name : "nothing"));
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/NAME.txt beside the program; null when it is missing.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, bytes = File.ReadAllBytes(file) } : null;
        }
    }

    /// <summary>Reads file:// URLs from disk at once. Its texture and movie are named after the
    /// file and not decoded; a missing file gives no bytes and unnamed ones.</summary>
    public class WWW
    {
        readonly string name;

        public WWW(string url)
        {
            string file = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
            bytes = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
            name = File.Exists(file) ? Path.GetFileName(file) : null;
        }

        public byte[] bytes { get; private set; }
        public Texture2D texture { get { return new Texture2D(0, 0) { name = name }; } }
        public MovieTexture movie { get { return new MovieTexture { name = name, audioClip = new AudioClip { name = name } }; } }
    }
}
