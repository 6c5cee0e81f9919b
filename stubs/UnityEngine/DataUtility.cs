// Stand-in for Unity's UnityEngine.Sprites.DataUtility. A sprite here is its whole texture and
// has no transparent padding.
namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        public static Vector4 GetOuterUV(Sprite sprite)
        {
            return new Vector4(0, 0, 1, 1);
        }

        public static Vector4 GetInnerUV(Sprite sprite)
        {
            Rect rect = sprite.rect;
            Vector4 border = sprite.border;
            return new Vector4(border.x / rect.width, border.y / rect.height, 1 - border.z / rect.width, 1 - border.w / rect.height);
        }

        public static Vector4 GetPadding(Sprite sprite)
        {
            return Vector4.zero;
        }
    }
}
