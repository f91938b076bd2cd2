// Stand-in for Unity's ad service, which is not rebuilt: as on any desktop, ads are not
// supported and none is ever ready; Initialize does nothing. Only a test's own call (the test
// assembly sees the internal fields) may have the service report ads supported and ready;
// Show then counts the ads shown.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool supported, ready;
        internal static int shown;

        public static bool isSupported
        {
            get { return supported; }
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Initialize(string gameId)
        {
        }

        public static void Show()
        {
            shown++;
        }
    }
}
