// Stand-in for Unity UI Extensions' Gradient: a mesh effect holding its mode, direction and two
// colours.
namespace UnityEngine.UI.Extensions
{
    public class Gradient : BaseMeshEffect
    {
        public GradientMode GradientMode;
        public GradientDir GradientDir;
        public Color Vertex1;
        public Color Vertex2;
    }
}
