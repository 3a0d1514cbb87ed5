// Stand-in for Unity's engine (UnityEngine): Application (paths, network, language, platform, quit).
using System;
using System.IO;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, Android = 11, LinuxPlayer = 13 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
    }

    public static class Application
    {
        public static string persistentDataPath => Dir(Host.DataPath);
        public static string temporaryCachePath => Dir(Host.CachePath ?? Path.Combine(Host.DataPath, "cache"));
        public static NetworkReachability internetReachability => Host.InternetReachability;
        public static SystemLanguage systemLanguage => Host.Language;
        public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Only prints the URL, unlike Unity, which opens it in the default browser.
        /// </summary>
        public static void OpenURL(string url) => Console.Out.WriteLine("[OpenURL] " + url);

        /// <summary>
        /// Only sets a flag and does not end the process, unlike Unity, which quits the player.
        /// </summary>
        public static void Quit()
        {
            Console.Out.WriteLine("[Quit] Application.Quit");
            Host.QuitRequested = true;
        }

        static string Dir(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
