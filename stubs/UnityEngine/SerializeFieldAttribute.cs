// Stand-in for Unity's SerializeField attribute: a marker the stand-in engine does not act on.
namespace UnityEngine
{
    public class SerializeFieldAttribute : System.Attribute
    {
    }
}
