// Stand-in for Unity UI's Toggle: only the type.
namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
    }
}
