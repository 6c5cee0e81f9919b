// Stand-in for Unity's Color32: a colour in bytes.
namespace UnityEngine
{
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public static implicit operator Color32(Color c)
        {
            Color32 result;
            // Truncates: 0.5 gives 127, where Unity rounds to 128.
            result.r = (byte)(Mathf.Clamp01(c.r) * 255);
            result.g = (byte)(Mathf.Clamp01(c.g) * 255);
            result.b = (byte)(Mathf.Clamp01(c.b) * 255);
            result.a = (byte)(Mathf.Clamp01(c.a) * 255);
            return result;
        }
    }
}
