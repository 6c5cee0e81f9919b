// Stand-in for Unity's Transform: position and scale only, no rotation.
namespace UnityEngine
{
    public class Transform : Component
    {
        /// <summary>
        /// Setting it keeps localPosition; Unity's setter keeps world position.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            if (parent != null)
            {
                position = parent.InverseTransformPoint(position);
            }
            return new Vector3((position.x - localPosition.x) / localScale.x,
                               (position.y - localPosition.y) / localScale.y,
                               (position.z - localPosition.z) / localScale.z);
        }
    }
}
