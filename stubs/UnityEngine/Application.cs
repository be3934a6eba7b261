// Stands in for the Unity engine (UnityEngine): application, display, quality settings and player
// preferences, with only the members that the game's scripts call. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, LinuxPlayer }

    public enum SystemLanguage { Dutch, English, French, German, Italian, Polish, Portuguese, Russian, Spanish, Swedish, Unknown }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>The current folder.</summary>
        public static string dataPath { get { return Directory.GetCurrentDirectory(); } }

        public static RuntimePlatform platform
        {
            // This never gives an editor value, where Unity reports OSXEditor when run in the
            // editor on macOS.
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>From the current UI culture (LANG): its English name's first word.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage language;
                // A culture whose language this enum lacks, such as Chinese, gives Unknown here,
                // where Unity's SystemLanguage has values for many more languages.
                return Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out language) ? language : SystemLanguage.Unknown;
            }
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            PlayerLoop.running = false;
        }

        /// <summary>There is no other scene here: the run ends.</summary>
        public static void LoadLevel(string name)
        {
            Console.WriteLine("Application.LoadLevel " + name);
            PlayerLoop.running = false;
        }
    }

    public struct Resolution
    {
        /// <summary>
        /// refreshRate is never set here, so it reads 0, where Unity gives the display's rate.
        /// </summary>
        public int width, height, refreshRate;
    }

    /// <summary>The display's modes come from SCREEN_MODES, such as "800x600 1366x768", the last
    /// one current; by default 1024x768.</summary>
    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static Resolution[] resolutions { get; private set; }
        public static Resolution currentResolution { get { return resolutions[resolutions.Length - 1]; } }

        static Screen()
        {
            Reset();
        }

        internal static void Reset()
        {
            string modes = Environment.GetEnvironmentVariable("SCREEN_MODES");
            resolutions = (string.IsNullOrWhiteSpace(modes) ? "1024x768" : modes).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(m => m.Split('x')).Select(s => new Resolution { width = int.Parse(s[0]), height = int.Parse(s[1]) }).ToArray();
            width = currentResolution.width;
            height = currentResolution.height;
        }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            // Width and height change at once and preferredRefreshRate is ignored here, where
            // Unity switches resolution only when the current frame ends.
            Screen.width = width;
            Screen.height = height;
            Console.WriteLine("Screen.SetResolution " + width + "x" + height + (fullscreen ? " full screen" : " windowed"));
        }
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        static QualityLevel level;

        public static QualityLevel currentLevel
        {
            get { return level; }
            set
            {
                level = value;
                Console.WriteLine("QualitySettings.currentLevel " + value);
            }
        }
    }

    /// <summary>PlayerPrefs.txt in the current folder, one key=value a line, read at each Get and
    /// written at each Set; an unset key reads 0.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                    if (line.Contains('='))
                        prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return prefs;
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }

        static string Get(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : "0";
        }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static float GetFloat(string key)
        {
            float value;
            return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
        }

        public static void SetInt(string key, int value)
        {
            Write(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Write(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
