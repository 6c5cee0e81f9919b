/*
 * Draws a nine-sliced UI sprite that is only partly shown along one axis, replacing the mesh the
 * Image would build. OnPopulateMesh passes the work to GenerateSlicedFilledSprite when a sprite is
 * set and slice filling is on, and otherwise to the base Image. That method builds four boundary
 * positions per axis from the rect, padding and borders. It keeps them, their UVs and their 0–1
 * fractions of the rect in three static scratch arrays shared by every instance, then emits up to
 * nine quads through AddQuad. Setting the fill through sliceFillAmount marks the vertices dirty so
 * the mesh is rebuilt.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.Sprites;

    public class UIFillSlicedImage : Image
    {
		/// <summary>
		/// CutOut clips the full-size nine slices at the fill line; SlicedEdge lays out all nine
		/// slices inside a rect shrunk to the filled fraction, so the far border moves with the
		/// fill.
		/// </summary>
		public enum EdgeFillMethod
		{
			CutOut,
			SlicedEdge
		}
		
		/// <summary>
		/// Axis along which the fill grows: Horizontal measures the fill along x, Vertical along y.
		/// </summary>
		public enum SliceFillMethod
		{
			Horizontal,
			Vertical
		}
		
		public SliceFillMethod m_SliceFillMethod = SliceFillMethod.Horizontal;
		
		public EdgeFillMethod m_EdgeFillMethod = EdgeFillMethod.CutOut;
		
		/// <summary>
		/// When false, OnPopulateMesh leaves the mesh to the base Image and every slice-fill
		/// setting here is ignored.
		/// </summary>
		public bool m_IsSliceFilled = true;
		
        /// <summary>
        /// Fraction of the rect, along the fill axis, that is shown. Assigning this field directly
        /// does not mark the vertices dirty; sliceFillAmount does.
        /// </summary>
        [Range(0f, 1f)]
        public float m_SliceFillAmount = 1f;
		
		/// <summary>
		/// When true the fill grows from the left or bottom edge; when false it grows from the
		/// right or top edge.
		/// </summary>
		public bool m_FillOriginFromZero = true;
		
		/// <summary>
		/// When false the middle slice (x == 1, y == 1) is skipped in both edge modes, leaving a
		/// hollow frame.
		/// </summary>
		public bool m_SliceFillCenter = true;

        /// <summary>
        /// Equals avoids a mesh rebuild when the same value is set again; the value is not clamped
        /// here, only the inspector Range limits it.
        /// </summary>
        public float sliceFillAmount { get { return m_SliceFillAmount; } set { if (!Equals(m_SliceFillAmount, value)) { m_SliceFillAmount = value; SetVerticesDirty(); } } }

        /// <summary>
        /// Sets the amount of the sliced sprite that is filled.
        /// </summary>
        /// <param name="amount">amount.</param>
        public void SetSliceFillAmount(float amount)
        {
            sliceFillAmount = amount;
        }

        /// <summary>
        /// Four boundary positions per axis: padded edge, near border, far border, far padded edge.
        /// Because the array is static and shared, each GenerateSlicedFilledSprite call rewrites
        /// all four entries before reading them.
        /// </summary>
        private static readonly Vector2[] s_sVertScratch = new Vector2[4];

        private static readonly Vector2[] s_sUVScratch = new Vector2[4];

        /// <summary>
        /// Each boundary of s_sVertScratch as a 0–1 fraction of the rect, compared against the fill
        /// amount in CutOut mode.
        /// </summary>
        private static readonly Vector2[] s_sFillScratch = new Vector2[4];

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            // With no sprite there are no borders or UVs to slice, so the plain Image mesh is
            // used.
            if (overrideSprite == null)
            {
                base.OnPopulateMesh(toFill);
                return;
            }

            if (m_IsSliceFilled)
            {
                GenerateSlicedFilledSprite(toFill);
                return;
            }

            base.OnPopulateMesh(toFill);
        }

        private Vector4 GetAdjustedBorders(Vector4 border, Rect rect)
        {
            for (int axis = 0; axis <= 1; axis++)
            {
                float combinedBorders = border[axis] + border[axis + 2];
                // Example: width 30 with borders 20 and 20 gives a combined 40 above 30, so the
                // ratio is 0.75 and the borders become 15 and 15, meeting without overlap. The
                // zero check keeps a sprite with no borders on that axis from dividing by zero.
                if (rect.size[axis] < combinedBorders && combinedBorders != 0)
                {
                    float borderScaleRatio = rect.size[axis] / combinedBorders;
                    border[axis] *= borderScaleRatio;
                    border[axis + 2] *= borderScaleRatio;
                }
            }

            return border;
        }
        
        private void GenerateSlicedFilledSprite(VertexHelper toFill)
        {
            // Generate the sliced filled sprite mesh.

            Vector4 outer, inner, padding, border;

            if (overrideSprite != null)
            {
                outer = DataUtility.GetOuterUV(overrideSprite);
                inner = DataUtility.GetInnerUV(overrideSprite);
                padding = DataUtility.GetPadding(overrideSprite);
                border = overrideSprite.border;
            }
            else
            {
                outer = Vector4.zero;
                inner = Vector4.zero;
                padding = Vector4.zero;
                border = Vector4.zero;
            }

            Rect rect = GetPixelAdjustedRect();
            // SlicedEdge slices the filled part alone, so its far border stands at the fill line.
            // Filled from the far end, that part ends where the rect ends.
            if (m_EdgeFillMethod == EdgeFillMethod.SlicedEdge && m_SliceFillMethod == SliceFillMethod.Horizontal)
            {
                // Example: width 200, fill 0.25, filled from the far end: x moves right by 150 and
                // the width becomes 50, so the shown part sits against the right edge.
                rect.x += m_FillOriginFromZero ? 0 : rect.width * (1 - m_SliceFillAmount);
                rect.width *= m_SliceFillAmount;
            }
            else if (m_EdgeFillMethod == EdgeFillMethod.SlicedEdge)
            {
                rect.y += m_FillOriginFromZero ? 0 : rect.height * (1 - m_SliceFillAmount);
                rect.height *= m_SliceFillAmount;
            }
            // Borders and padding come in sprite pixels. Dividing by pixelsPerUnit puts them in
            // the rect's units before the borders are shrunk to fit the possibly narrowed rect. At
            // fill 0 in SlicedEdge, the width is 0 and both borders scale to 0.
            border = GetAdjustedBorders(border / pixelsPerUnit, rect);
            padding = padding / pixelsPerUnit;

            s_sVertScratch[0] = new Vector2(padding.x, padding.y);
            s_sVertScratch[3] = new Vector2(rect.width - padding.z, rect.height - padding.w);

            s_sVertScratch[1].x = border.x;
            s_sVertScratch[1].y = border.y;

            s_sVertScratch[2].x = rect.width - border.z;
            s_sVertScratch[2].y = rect.height - border.w;

            // The positions are built relative to the rect's corner, then shifted into the rect's
            // own space here.
            for (int j = 0; j < 4; ++j)
            {
                s_sVertScratch[j].x += rect.x;
                s_sVertScratch[j].y += rect.y;
            }

            s_sUVScratch[0] = new Vector2(outer.x, outer.y);
            s_sUVScratch[1] = new Vector2(inner.x, inner.y);
            s_sUVScratch[2] = new Vector2(inner.z, inner.w);
            s_sUVScratch[3] = new Vector2(outer.z, outer.w);

            // Example: width 100 starting at x 0, borders 20 and 20, no padding: the fractions
            // along x are 0, 0.2, 0.8 and 1.
            s_sFillScratch[0] = new Vector2((s_sVertScratch[0].x - rect.x) / rect.width, (s_sVertScratch[0].y - rect.y) / rect.height);
            s_sFillScratch[1] = new Vector2((s_sVertScratch[1].x - rect.x) / rect.width, (s_sVertScratch[1].y - rect.y) / rect.height);
            s_sFillScratch[2] = new Vector2((s_sVertScratch[2].x - rect.x) / rect.width, (s_sVertScratch[2].y - rect.y) / rect.height);
            s_sFillScratch[3] = new Vector2((s_sVertScratch[3].x - rect.x) / rect.width, (s_sVertScratch[3].y - rect.y) / rect.height);

            toFill.Clear();
            float fillAmount = m_SliceFillAmount;
            
            if (m_EdgeFillMethod == EdgeFillMethod.CutOut)
            {
                // Filled from the far end, the slices are walked from there: the scratch is
                // reversed along the fill axis, and the fill is measured from the far edge.
                int axis = m_SliceFillMethod == SliceFillMethod.Horizontal ? 0 : 1;
                // Example: fractions 0, 0.2, 0.8, 1 become 1, 0.8, 0.2, 0 after the swaps and 0,
                // 0.2, 0.8, 1 again after mirroring. Positions and UVs now run from the far edge
                // inward, so the same threshold tests below pick slices starting at that edge.
                for (int i = 0; i < 2 && !m_FillOriginFromZero; ++i)
                {
                    Swap(s_sVertScratch, i, axis);
                    Swap(s_sUVScratch, i, axis);
                    Swap(s_sFillScratch, i, axis);
                    s_sFillScratch[i][axis] = 1 - s_sFillScratch[i][axis];
                    s_sFillScratch[3 - i][axis] = 1 - s_sFillScratch[3 - i][axis];
                }

                for (int x = 0; x < 3; ++x)
                {
                    int nextX = x + 1;

                    for (int y = 0; y < 3; ++y)
                    {
                        if (!m_SliceFillCenter && x == 1 && y == 1)
                            continue;

                        int nextY = y + 1;
						
                        if (m_SliceFillMethod == SliceFillMethod.Horizontal)
                        {
                            // A slice wholly within the fill is drawn whole, the slice the fill
                            // line crosses is cut, and slices beyond it are not drawn.
                            if (fillAmount >= s_sFillScratch[nextX].x)
                            {
                                AddQuad(toFill,
                                    new Vector2(s_sVertScratch[x].x, s_sVertScratch[y].y),
                                    new Vector2(s_sVertScratch[nextX].x, s_sVertScratch[nextY].y),
                                    color,
                                    new Vector2(s_sUVScratch[x].x, s_sUVScratch[y].y),
                                    new Vector2(s_sUVScratch[nextX].x, s_sUVScratch[nextY].y));
                            }
                            else if (fillAmount >= s_sFillScratch[x].x && fillAmount < s_sFillScratch[nextX].x)
                            {
                                // The first branch takes any fill at or past the slice end, so
                                // here the slice has nonzero width. Example with fractions 0, 0.2,
                                // 0.8, 1 and fill 0.5: column 0 is whole, and column 1 gives (0.5
                                // - 0.2) / 0.6 = 0.5, so its quad and UVs stop halfway between the
                                // borders. Column 2 is skipped. Position and UV share the lerp, so
                                // the texture is clipped, not stretched.
                                float lerpValue = (fillAmount - s_sFillScratch[x].x) / (s_sFillScratch[nextX].x - s_sFillScratch[x].x);
                                AddQuad(toFill,
                                    new Vector2(s_sVertScratch[x].x, s_sVertScratch[y].y),
                                    new Vector2(Mathf.Lerp(s_sVertScratch[x].x, s_sVertScratch[nextX].x, lerpValue), 
                                                s_sVertScratch[nextY].y),
                                    color,
                                    new Vector2(s_sUVScratch[x].x, s_sUVScratch[y].y),
                                    new Vector2(Mathf.Lerp(s_sUVScratch[x].x, s_sUVScratch[nextX].x, lerpValue), s_sUVScratch[nextY].y));
                            }
                        }
                        else if (m_SliceFillMethod == SliceFillMethod.Vertical)
                        {
                            // Same three cases as the horizontal branch, tested on the row
                            // fractions along y instead of the column fractions.
                            if (fillAmount >= s_sFillScratch[nextY].y)
                            {
                                AddQuad(toFill,
                                    new Vector2(s_sVertScratch[x].x, s_sVertScratch[y].y),
                                    new Vector2(s_sVertScratch[nextX].x, s_sVertScratch[nextY].y),
                                    color,
                                    new Vector2(s_sUVScratch[x].x, s_sUVScratch[y].y),
                                    new Vector2(s_sUVScratch[nextX].x, s_sUVScratch[nextY].y));
                            }
                            else if (fillAmount >= s_sFillScratch[y].y && fillAmount < s_sFillScratch[nextY].y)
                            {
                                float lerpValue = (fillAmount - s_sFillScratch[y].y) / (s_sFillScratch[nextY].y - s_sFillScratch[y].y);
                                AddQuad(toFill,
                                    new Vector2(s_sVertScratch[x].x, s_sVertScratch[y].y),
                                    new Vector2(s_sVertScratch[nextX].x, Mathf.Lerp(s_sVertScratch[y].y, s_sVertScratch[nextY].y, lerpValue)),
                                    color,
                                    new Vector2(s_sUVScratch[x].x, s_sUVScratch[y].y),
                                    new Vector2(s_sUVScratch[nextX].x, Mathf.Lerp(s_sUVScratch[y].y, s_sUVScratch[nextY].y, lerpValue)));
                            }
                        }
                    }
                }
            }
            else if (m_EdgeFillMethod == EdgeFillMethod.SlicedEdge)
            {
                // The rect is the filled part, so each of the nine slices is drawn whole.
                for (int x = 0; x < 3; ++x)
                {
                    for (int y = 0; y < 3; ++y)
                    {
                        if (!m_SliceFillCenter && x == 1 && y == 1)
                            continue;

                        AddQuad(toFill,
                            new Vector2(s_sVertScratch[x].x, s_sVertScratch[y].y),
                            new Vector2(s_sVertScratch[x + 1].x, s_sVertScratch[y + 1].y),
                            color,
                            new Vector2(s_sUVScratch[x].x, s_sUVScratch[y].y),
                            new Vector2(s_sUVScratch[x + 1].x, s_sUVScratch[y + 1].y));
                    }
                }
            }
        }

        /// <summary>
        /// Exchanges one component of the entries at index and 3 - index and leaves the other axis
        /// unchanged; calling it for index 0 and 1 reverses all four boundaries along that axis.
        /// </summary>
        private static void Swap(Vector2[] scratch, int index, int axis)
        {
            float value = scratch[index][axis];
            scratch[index][axis] = scratch[3 - index][axis];
            scratch[3 - index][axis] = value;
        }

		private static void AddQuad(VertexHelper vertexHelper, Vector2 posMin, Vector2 posMax, Color32 color, Vector2 uvMin, Vector2 uvMax)
		{
			// Triangle indices are offset by the vertex count taken before adding, so each quad
			// appended after earlier ones refers to its own four vertices.
			int startIndex = vertexHelper.currentVertCount;
			vertexHelper.AddVert(new Vector3(posMin.x, posMin.y, 0f), color, new Vector2(uvMin.x, uvMin.y));
			vertexHelper.AddVert(new Vector3(posMin.x, posMax.y, 0f), color, new Vector2(uvMin.x, uvMax.y));
			vertexHelper.AddVert(new Vector3(posMax.x, posMax.y, 0f), color, new Vector2(uvMax.x, uvMax.y));
			vertexHelper.AddVert(new Vector3(posMax.x, posMin.y, 0f), color, new Vector2(uvMax.x, uvMin.y));
			// Corners go min-min, min-max, max-max, max-min, with UVs matching, and the two
			// triangles split the quad along the min-min to max-max diagonal.
			vertexHelper.AddTriangle(startIndex, startIndex + 1, startIndex + 2);
			vertexHelper.AddTriangle(startIndex + 2, startIndex + 3, startIndex);
		}
    }
