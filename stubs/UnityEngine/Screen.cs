// Stand-in for Unity's Screen: the size in pixels, which the host sets.
namespace UnityEngine
{
    public static class Screen
    {
        static int s_width = 1280;
        static int s_height = 720;

        public static int width
        {
            get { return s_width; }
        }

        public static int height
        {
            get { return s_height; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_width = width;
            s_height = height;
        }
    }
}
