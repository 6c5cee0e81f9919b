/*
 * Checks the CanvasScaler match side and canvas size ScreenAdaptiver sets for three screen shapes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenAdaptiverTests : SceneTest
{
    /// <summary>
    /// A screen wider than 1280x720 matches height (2400x1080 gives 1600x720); a narrower or equal
    /// one matches width (720x1440 gives 1280x2560).
    /// </summary>
    [Theory]
    [InlineData(2400, 1080, 1, 1600, 720)]
    [InlineData(720, 1440, 0, 1280, 2560)]
    [InlineData(1920, 1080, 0, 1280, 720)]
    public void MatchesTheSideThatKeepsTheReference(int width, int height, float match, float canvasWidth, float canvasHeight)
    {
        Screen.SetResolution(width, height, true);
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(CanvasScaler), typeof(ScreenAdaptiver));

        Assert.Equal(match, canvas.GetComponent<CanvasScaler>().matchWidthOrHeight);
        Vector2 size = ScreenAdaptiver.GetCanvasSize();
        Assert.Equal(canvasWidth, size.x, 2);
        Assert.Equal(canvasHeight, size.y, 2);
    }
}
