// Stand-in for Unity UI's CanvasScaler: only its width-or-height match.
namespace UnityEngine.UI
{
    public class CanvasScaler : MonoBehaviour
    {
        public float matchWidthOrHeight;
    }
}
