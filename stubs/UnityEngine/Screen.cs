// Stand-in for UnityEngine's Screen (a 1920x1080 screen; Unity is not here).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
    }
}
