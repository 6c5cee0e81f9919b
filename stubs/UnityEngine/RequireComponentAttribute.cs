// Stand-in for Unity's RequireComponent attribute: a marker the stand-in engine does not act on.
using System;

namespace UnityEngine
{
    public class RequireComponentAttribute : Attribute
    {
        public RequireComponentAttribute(Type requiredComponent)
        {
        }
    }
}
