// Stand-in for Unity's Camera: one world unit a pixel, the screen's centre at the origin.
namespace UnityEngine
{
    public class Camera : MonoBehaviour
    {
        public static Camera main { get; private set; }

        void Awake()
        {
            main = this;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x - Screen.width * 0.5f, position.y - Screen.height * 0.5f, position.z);
        }
    }
}
