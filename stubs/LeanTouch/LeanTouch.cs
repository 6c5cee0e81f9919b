// Stand-in for Lean Touch's LeanTouch: the fingers that are down and the gesture events that
// ScalableScrollRect listens to.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    public class LeanTouch : MonoBehaviour
    {
        public static List<LeanFinger> Fingers = new List<LeanFinger>();

        public static event Action<Vector2> OnSoloDrag;
        public static event Action<Vector2> OnMultiDrag;
        public static event Action<float> OnPinch;
        public static event Action<LeanFinger> OnFingerUp;

        public static Vector2 GetCenterOfFingers()
        {
            Vector2 sum = Vector2.zero;
            foreach (LeanFinger finger in Fingers)
            {
                sum += finger.ScreenPosition;
            }
            return Fingers.Count > 0 ? sum * (1.0f / Fingers.Count) : sum;
        }
    }
}
