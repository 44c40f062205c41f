// PENDIENTE (issue 6): esqueleto
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => false;
        public static void Show() { }
    }
}
