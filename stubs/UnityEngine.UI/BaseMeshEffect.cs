// Stand-in for Unity UI's BaseMeshEffect: the base of the effects a Text may carry.
namespace UnityEngine.UI
{
    public abstract class BaseMeshEffect : MonoBehaviour
    {
    }
}
