// Stand-in for Unity's ad service, which is not rebuilt: as on any desktop, ads are not
// supported and none is ever ready; Initialize and Show do nothing.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported
        {
            get { return false; }
        }

        public static bool IsReady()
        {
            return false;
        }

        public static void Initialize(string gameId)
        {
        }

        public static void Show()
        {
        }
    }
}
