// Stand-in for Unity UI's VertexHelper: the positions, UVs and triangles of a mesh being built.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<Vector3> _positions = new List<Vector3>();
        readonly List<Vector2> _uvs = new List<Vector2>();
        readonly List<int> _indices = new List<int>();

        public int currentVertCount
        {
            get { return _positions.Count; }
        }

        public void Clear()
        {
            _positions.Clear();
            _uvs.Clear();
            _indices.Clear();
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            _positions.Add(position);
            _uvs.Add(uv0);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            _indices.Add(idx0);
            _indices.Add(idx1);
            _indices.Add(idx2);
        }
    }
}
