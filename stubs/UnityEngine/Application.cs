// Stand-in for the Unity engine: Application (the system language from LANG, OpenURL printed,
// Quit ending the host's loop) and Debug (a line on standard output).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Only five of Unity's languages are listed, numbered from 0, unlike Unity's own values; a
    /// system in any other language, say German, reads English here, where Unity gives German.
    /// </summary>
    public enum SystemLanguage
    {
        Belarusian,
        Czech,
        English,
        Russian,
        Ukrainian
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("ru")) return SystemLanguage.Russian;
                if (lang.StartsWith("uk")) return SystemLanguage.Ukrainian;
                if (lang.StartsWith("be")) return SystemLanguage.Belarusian;
                if (lang.StartsWith("cs")) return SystemLanguage.Czech;
                return SystemLanguage.English;
            }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Runtime.quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception e)
        {
            Runtime.errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }
}
