// Stand-in for Lean Touch's LeanTouch: the fingers that are down and the gesture events that
// ScalableScrollRect listens to, raised once a frame from the fingers' moves since the last frame.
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

        // The frame's gestures: lifted fingers leave Fingers first; then one finger drags by its
        // delta, and two or more drag by their centre's delta and, when their spread about the
        // centre changed, pinch by that spread now over last frame's.
        internal static void UpdateGestures()
        {
            foreach (LeanFinger finger in Fingers.FindAll(finger => finger._lifted))
            {
                Fingers.Remove(finger);
                if (OnFingerUp != null)
                {
                    OnFingerUp(finger);
                }
            }
            Vector2 center = GetCenterOfFingers();
            Vector2 lastCenter = Vector2.zero;
            bool moved = false;
            foreach (LeanFinger finger in Fingers)
            {
                lastCenter += finger._lastScreenPosition * (1.0f / Fingers.Count);
                moved = moved || finger.ScreenPosition != finger._lastScreenPosition;
            }
            if (moved && Fingers.Count == 1 && OnSoloDrag != null)
            {
                OnSoloDrag(center - lastCenter);
            }
            if (moved && Fingers.Count > 1)
            {
                float spread = 0;
                float lastSpread = 0;
                foreach (LeanFinger finger in Fingers)
                {
                    spread += Distance(finger.ScreenPosition, center);
                    lastSpread += Distance(finger._lastScreenPosition, lastCenter);
                }
                if (OnMultiDrag != null)
                {
                    OnMultiDrag(center - lastCenter);
                }
                float pinchScale = lastSpread > 0 ? spread / lastSpread : 1;
                if (OnPinch != null && pinchScale != 1)
                {
                    OnPinch(pinchScale);
                }
            }
            foreach (LeanFinger finger in Fingers)
            {
                finger._lastScreenPosition = finger.ScreenPosition;
            }
        }

        static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }
    }
}
