// Stand-in for Unity's UnityEngine.Object: an object tests false once destroyed.
namespace UnityEngine
{
    public class Object
    {
        bool _destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj._destroyed;
        }

        public static void Destroy(Object obj)
        {
            if (obj)
            {
                // Destroys at once; Unity waits until the frame ends.
                obj._destroyed = true;
                obj.OnDestroyed();
            }
        }

        internal virtual void OnDestroyed()
        {
        }
    }
}
