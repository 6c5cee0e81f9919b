// Stand-in for Unity's Sprite: its pixel rect, border and pixels per unit. A sprite here is its
// whole texture.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        public Vector4 border { get; private set; }
        public float pixelsPerUnit { get; private set; }

        public static Sprite Create(Rect rect, float pixelsPerUnit, Vector4 border)
        {
            Sprite sprite = new Sprite();
            sprite.rect = rect;
            sprite.pixelsPerUnit = pixelsPerUnit;
            sprite.border = border;
            return sprite;
        }
    }
}
