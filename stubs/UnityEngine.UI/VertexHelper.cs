// Stand-in for Unity UI's VertexHelper: the positions, UVs and triangles of a mesh being built.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<Vector3> _positions = new List<Vector3>();
        readonly List<Vector2> _uvs = new List<Vector2>();
        readonly List<int> _indices = new List<int>();

        // The host's read of the mesh: each vertex's position and UV, and the triangles' indices.
        public List<Vector3> positions
        {
            get { return _positions; }
        }

        public List<Vector2> uvs
        {
            get { return _uvs; }
        }

        public List<int> indices
        {
            get { return _indices; }
        }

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
