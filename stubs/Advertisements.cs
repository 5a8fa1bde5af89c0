// Stand-in for the Unity ad service (not its code): it never has an ad ready, and shows nothing.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady()
        {
            return false;
        }

        public static void Show(string placementId)
        {
        }
    }
}
