// Stand-in for Unity UI Extensions' GradientDir: the value used.
namespace UnityEngine.UI.Extensions
{
    public enum GradientDir
    {
        Vertical
    }
}
