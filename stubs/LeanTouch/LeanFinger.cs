// Stand-in for Lean Touch's LeanFinger: a finger that is down, at a screen position.
using UnityEngine;

namespace Lean
{
    public class LeanFinger
    {
        public Vector2 ScreenPosition;
        internal Vector2 _lastScreenPosition;
        internal bool _lifted;
    }
}
