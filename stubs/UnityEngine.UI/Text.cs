// Stand-in for Unity UI's Text: only its font size.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public int fontSize = 14;
    }
}
