// Stand-in for Unity's MonoBehaviour: the host sends its messages by name (see Component).
namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
    }
}
