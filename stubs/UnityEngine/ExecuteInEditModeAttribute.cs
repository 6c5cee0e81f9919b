// Stand-in for Unity's ExecuteInEditMode attribute: a marker the stand-in engine does not act on.
namespace UnityEngine
{
    public class ExecuteInEditModeAttribute : System.Attribute
    {
    }
}
