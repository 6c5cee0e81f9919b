// Stand-in for Unity's Range attribute: a marker the stand-in engine does not act on.
namespace UnityEngine
{
    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
