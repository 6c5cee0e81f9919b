// Stand-in for Unity UI Extensions' GradientMode: the value used.
namespace UnityEngine.UI.Extensions
{
    public enum GradientMode
    {
        Local
    }
}
