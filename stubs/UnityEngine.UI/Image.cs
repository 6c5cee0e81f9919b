// Stand-in for Unity UI's Image: a simple image of its sprite over its RectTransform's rect. The
// host rebuilds meshes when it is asked to, so SetVerticesDirty does nothing.
using UnityEngine.Sprites;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        [SerializeField]
        Sprite _sprite;
        public Color color = new Color(1, 1, 1, 1);

        public Sprite overrideSprite
        {
            get { return _sprite; }
        }

        // The sprite's pixels per unit over the canvas' reference of 100.
        public float pixelsPerUnit
        {
            get { return _sprite ? _sprite.pixelsPerUnit / 100 : 1; }
        }

        public void SetNativeSize()
        {
            if (_sprite)
            {
                ((RectTransform)transform).sizeDelta = new Vector2(_sprite.rect.width / pixelsPerUnit, _sprite.rect.height / pixelsPerUnit);
            }
        }

        public Rect GetPixelAdjustedRect()
        {
            return ((RectTransform)transform).rect;
        }

        public void SetVerticesDirty()
        {
        }

        // The host's mesh rebuild.
        internal VertexHelper PopulateMesh()
        {
            VertexHelper toFill = new VertexHelper();
            OnPopulateMesh(toFill);
            return toFill;
        }

        protected virtual void OnPopulateMesh(VertexHelper toFill)
        {
            Rect r = GetPixelAdjustedRect();
            Vector4 uv = _sprite ? DataUtility.GetOuterUV(_sprite) : new Vector4(0, 0, 1, 1);
            toFill.Clear();
            toFill.AddVert(new Vector3(r.x, r.y), color, new Vector2(uv.x, uv.y));
            toFill.AddVert(new Vector3(r.x, r.y + r.height), color, new Vector2(uv.x, uv.w));
            toFill.AddVert(new Vector3(r.x + r.width, r.y + r.height), color, new Vector2(uv.z, uv.w));
            toFill.AddVert(new Vector3(r.x + r.width, r.y), color, new Vector2(uv.z, uv.y));
            toFill.AddTriangle(0, 1, 2);
            toFill.AddTriangle(2, 3, 0);
        }
    }
}
