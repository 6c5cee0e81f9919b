/*
 * Builds UIFillSlicedImage meshes through UnityHost.RebuildMesh and checks positions, UVs and
 * index counts for horizontal and vertical fill, a missing centre, sliced edges, fill from the far
 * end and plain drawing. Each quad has four positions and six indices, so 36 indices are six
 * quads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UIFillSlicedImageTests : SceneTest
{
    // A 100x100 sprite with 20-pixel borders over a 200x100 rect centred on the origin: the
    // centre slice runs from 0.1 to 0.9 across and from 0.2 to 0.8 up.
    static UIFillSlicedImage StartImage(float fillAmount)
    {
        GameObject gameObject = new GameObject("Fill", typeof(RectTransform));
        ((RectTransform)gameObject.transform).sizeDelta = new Vector2(200, 100);
        UIFillSlicedImage image = UnityHost.Add<UIFillSlicedImage>(gameObject, "_sprite", Sprite.Create(new Rect(0, 0, 100, 100), 100, new Vector4(20, 20, 20, 20)));
        image.m_SliceFillAmount = fillAmount;
        return image;
    }

    /// <summary>
    /// Takes x (axis 0) or y of each position; the Vector2 overload does the same through the
    /// indexer.
    /// </summary>
    static List<float> Axis(List<Vector3> positions, int axis)
    {
        return positions.Select(position => axis == 0 ? position.x : position.y).ToList();
    }

    static List<float> Axis(List<Vector2> uvs, int axis)
    {
        return uvs.Select(uv => uv[axis]).ToList();
    }

    [Fact]
    public void CutOutEndsTheQuadsAndTheirUVsAtTheFillLine()
    {
        VertexHelper mesh = UnityHost.RebuildMesh(StartImage(0.5f));
        // Half across fills to x 0: the left border column and half the centre column over all
        // three rows, six quads.
        Assert.Equal(36, mesh.indices.Count);
        Assert.Equal(0, Axis(mesh.positions, 0).Max(), 3);
        // UV x 0.5 at the fill line is halfway between the centre slice's 0.2 and 0.8, as x 0 is
        // halfway between -80 and 80.
        Assert.Equal(0.5, Axis(mesh.uvs, 0).Max(), 3);
        Assert.Equal(50, Axis(mesh.positions, 1).Max(), 3);

        UIFillSlicedImage image = StartImage(0.5f);
        image.m_SliceFillMethod = UIFillSlicedImage.SliceFillMethod.Vertical;
        mesh = UnityHost.RebuildMesh(image);
        // Vertically the fill ends at y 0: three columns over the bottom border row and half the
        // centre row.
        Assert.Equal(36, mesh.indices.Count);
        Assert.Equal(0, Axis(mesh.positions, 1).Max(), 3);
        Assert.Equal(0.5, Axis(mesh.uvs, 1).Max(), 3);
        Assert.Equal(100, Axis(mesh.positions, 0).Max(), 3);
    }

    [Fact]
    public void WithoutTheCentreEightQuadsAreLeft()
    {
        UIFillSlicedImage image = StartImage(1);
        image.m_SliceFillCenter = false;
        VertexHelper mesh = UnityHost.RebuildMesh(image);
        Assert.Equal(32, mesh.positions.Count);
        // Only the centre quad starts at (-80, -30).
        Assert.DoesNotContain(Enumerable.Range(0, 8), quad => mesh.positions[quad * 4].x == -80 && mesh.positions[quad * 4].y == -30);
    }

    [Fact]
    public void SlicedEdgeDrawsNineSlicesOfTheFilledLength()
    {
        UIFillSlicedImage image = StartImage(0.5f);
        image.m_EdgeFillMethod = UIFillSlicedImage.EdgeFillMethod.SlicedEdge;
        VertexHelper mesh = UnityHost.RebuildMesh(image);
        // Nine quads: the whole nine-slice squeezed into the filled 100 across, with 20-wide
        // borders at each end and the full 0 to 1 UV range.
        Assert.Equal(54, mesh.indices.Count);
        Assert.Equal(new float[] { -100, -80, -20, 0 }, Axis(mesh.positions, 0).Distinct().OrderBy(x => x));
        Assert.Equal(new float[] { 0, 0.2f, 0.8f, 1 }, Axis(mesh.uvs, 0).Distinct().OrderBy(x => x));

        // 30 across is less than both borders, so each shrinks to 15.
        image.m_SliceFillAmount = 0.15f;
        mesh = UnityHost.RebuildMesh(image);
        // The centre column is left with no width, so only three distinct x values remain.
        Assert.Equal(new float[] { -100, -85, -70 }, Axis(mesh.positions, 0).Distinct().OrderBy(x => x));
    }

    [Fact]
    public void FillingFromTheFarEndStartsAtTheRight()
    {
        UIFillSlicedImage image = StartImage(0.5f);
        image.m_FillOriginFromZero = false;
        VertexHelper mesh = UnityHost.RebuildMesh(image);
        // From the far end the filled half runs from 0 to 100 and its UVs start at 0.5.
        Assert.Equal(36, mesh.indices.Count);
        Assert.Equal(0, Axis(mesh.positions, 0).Min(), 3);
        Assert.Equal(100, Axis(mesh.positions, 0).Max(), 3);
        Assert.Equal(0.5, Axis(mesh.uvs, 0).Min(), 3);

        image.m_EdgeFillMethod = UIFillSlicedImage.EdgeFillMethod.SlicedEdge;
        mesh = UnityHost.RebuildMesh(image);
        Assert.Equal(new float[] { 0, 20, 80, 100 }, Axis(mesh.positions, 0).Distinct().OrderBy(x => x));
    }

    [Fact]
    public void WithoutSliceFillThePlainImageIsDrawn()
    {
        UIFillSlicedImage image = StartImage(0.3f);
        image.m_IsSliceFilled = false;
        VertexHelper mesh = UnityHost.RebuildMesh(image);
        // One quad over the whole rect, whatever the 0.3 fill amount.
        Assert.Equal(4, mesh.positions.Count);
        Assert.Equal(new float[] { -100, 100 }, Axis(mesh.positions, 0).Distinct().OrderBy(x => x));
    }
}
