// Stand-in for Unity's Time: moved on by the host's frames.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
    }
}
