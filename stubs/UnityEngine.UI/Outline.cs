// Stand-in for Unity UI's Outline, a Shadow on all four sides.
namespace UnityEngine.UI
{
    public class Outline : Shadow
    {
    }
}
