// Stand-in for Unity UI's Shadow: its colour and offset.
namespace UnityEngine.UI
{
    public class Shadow : BaseMeshEffect
    {
        public Color effectColor;
        public Vector2 effectDistance;
    }
}
