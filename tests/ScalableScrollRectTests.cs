/*
 * Drives a ScalableScrollRect with fingers from UnityHost and checks where its RectTransform ends
 * up after one-finger and two-finger drags, a pinch zoom, Lua being told of touches, and tweened
 * or direct moves to a target. Each test builds the same scene with StartContent, puts fingers
 * down, moves them by setting ScreenPosition, and then runs a frame so the gestures are raised.
 * Expected positions are in canvas units, twice the screen pixels, and the asserts show them
 * stopping at the bounds set by the content and canvas sizes.
 */
using Lean;
using UnityEngine;
using Xunit;

public class ScalableScrollRectTests : SceneTest
{
    // A 4000x2000 content under a canvas at half scale, so a pixel is two canvas units and the
    // content may move 720 across and 280 up or down at scale 1.
    static ScalableScrollRect StartContent()
    {
        Screen.SetResolution(1280, 720, true);
        new GameObject("Camera", typeof(Camera));
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        canvas.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        GameObject content = new GameObject("Content", typeof(RectTransform));
        content.transform.parent = canvas.transform;
        ((RectTransform)content.transform).sizeDelta = new Vector2(4000, 2000);
        ScalableScrollRect scroll = content.AddComponent<ScalableScrollRect>();
        // One frame is run so the scroll has had Start before a test touches it.
        UnityHost.RunFrame(0.1f);
        return scroll;
    }

    static Vector2 Position(ScalableScrollRect scroll)
    {
        return ((RectTransform)scroll.transform).anchoredPosition;
    }

    [Fact]
    public void ADragMovesByTheTravelTimesTheRatioAndStopsAtTheBound()
    {
        ScalableScrollRect scroll = StartContent();
        LeanFinger finger = UnityHost.FingerDown(new Vector2(640, 360));
        finger.ScreenPosition = new Vector2(650, 360);
        UnityHost.RunFrame(0.1f);
        finger.ScreenPosition = new Vector2(750, 370);
        UnityHost.RunFrame(0.1f);
        // Only the second frame's travel counts: 100 by 10 pixels, doubled by the half-scale
        // canvas, gives (200, 20), while the first 10-pixel step from the touch point moves
        // nothing.
        Assert.Equal(new Vector2(200, 20), Position(scroll));

        // Within half the tween time of the last move, a move waits for a later frame.
        finger.ScreenPosition = new Vector2(1250, 370);
        UnityHost.RunFrame(0.02f);
        Assert.Equal(new Vector2(200, 20), Position(scroll));
        UnityHost.RunFrame(0.1f);
        // The 500-pixel move asks for 200 + 1000 = 1200 across, which stops at the 720 bound; y
        // stays at 20.
        Assert.Equal(new Vector2(720, 20), Position(scroll));
    }

    [Fact]
    public void ATwoFingerDragWithoutAPinchMovesByTheTravelOfTheFingersCentre()
    {
        ScalableScrollRect scroll = StartContent();
        LeanFinger left = UnityHost.FingerDown(new Vector2(600, 360));
        LeanFinger right = UnityHost.FingerDown(new Vector2(680, 360));
        left.ScreenPosition = new Vector2(610, 360);
        right.ScreenPosition = new Vector2(690, 360);
        UnityHost.RunFrame(0.1f);
        left.ScreenPosition = new Vector2(660, 360);
        right.ScreenPosition = new Vector2(740, 360);
        UnityHost.RunFrame(0.1f);
        // The fingers' centre goes 640, 650, 700; as with one finger only the last 50 pixels
        // count, giving 100 canvas units across.
        Assert.Equal(new Vector2(100, 0), Position(scroll));
    }

    [Fact]
    public void APinchZoomsAboutTheFingersWithinTheRangeAndTellsLuaTheSmallerScale()
    {
        LuaManager lua = StartLua();
        ScalableScrollRect scroll = StartContent();
        // The uneven starting scale shows that a pinch multiplies both axes by the same factor.
        scroll.transform.localScale = new Vector3(1, 0.9f, 1);
        scroll.SetScaleRange(0.5f, 1.2f);
        // BindScroll hands the scroll to the game's Lua, whose lastScale global is read back
        // below.
        lua.CallFunction("BindScroll", scroll);
        // The fingers' centre is at x 690: canvas x 100, and x 100 on the content.
        LeanFinger left = UnityHost.FingerDown(new Vector2(665, 360));
        LeanFinger right = UnityHost.FingerDown(new Vector2(715, 360));
        left.ScreenPosition = new Vector2(660, 360);
        right.ScreenPosition = new Vector2(720, 360);
        // The gap between the fingers goes 50, 60, then 72; only the 60 to 72 step counts, a
        // factor of 1.2, so x scale goes from 1 to 1.2 and y from 0.9 to 1.08.
        UnityHost.RunFrame(0.1f);
        left.ScreenPosition = new Vector2(654, 360);
        right.ScreenPosition = new Vector2(726, 360);
        UnityHost.RunFrame(0.1f);
        UnityHost.RunFrame(0.1f);

        // Zooming about content x 100 keeps that point under canvas x 100: position + 100 × 1.2 =
        // 100 gives -20.
        Assert.Equal(-20, Position(scroll).x, 3);
        Assert.Equal(new Vector3(1.2f, 1.08f, 1), scroll.transform.localScale);
        // Lua gets the smaller of the two axis scales, here y.
        Assert.Equal(1.08, (double)lua.DoString("return lastScale")[0], 3);

        // A gap of 200 asks for about 2.78 times more, far past the 1.2 maximum; the centre stays
        // at 690, and with x already at the top of the range its position does not change.
        left.ScreenPosition = new Vector2(590, 360);
        right.ScreenPosition = new Vector2(790, 360);
        UnityHost.RunFrame(0.1f);
        UnityHost.RunFrame(0.1f);

        Assert.Equal(-20, Position(scroll).x, 3);
        // The smaller scale now also reads 1.2, the top of the range.
        Assert.Equal(1.2, (double)lua.DoString("return lastScale")[0], 3);
    }

    [Fact]
    public void LuaIsToldWhenTouchingStartsAndEndsAndDisabledTouchMovesNothing()
    {
        LuaManager lua = StartLua();
        ScalableScrollRect scroll = StartContent();
        lua.CallFunction("BindScroll", scroll);
        LeanFinger finger = UnityHost.FingerDown(new Vector2(640, 360));
        finger.ScreenPosition = new Vector2(650, 360);
        UnityHost.RunFrame(0.1f);
        // After one frame with the finger down touching is reported, and the frame after it is
        // lifted ends it.
        Assert.True(scroll.IsTouching());
        UnityHost.FingerUp(finger);
        UnityHost.RunFrame(0.1f);
        Assert.False(scroll.IsTouching());
        // The Lua side appends each state it is told, one for the start and one for the end.
        Assert.Equal("true false ", lua.DoString("return touchStates")[0]);

        // With touch disabled, 160 pixels of drag leave the content at zero and touching is never
        // reported.
        scroll.touchEnable = false;
        finger = UnityHost.FingerDown(new Vector2(640, 360));
        finger.ScreenPosition = new Vector2(700, 360);
        UnityHost.RunFrame(0.1f);
        finger.ScreenPosition = new Vector2(800, 360);
        UnityHost.RunFrame(0.1f);
        Assert.False(scroll.IsTouching());
        Assert.Equal(Vector2.zero, Position(scroll));
    }

    [Fact]
    public void MoveToTargetTweensToTheClampedTargetAndDirectlyJumps()
    {
        ScalableScrollRect scroll = StartContent();
        // The target 5000 across is clamped to 720; y 100 is inside the 280 bound.
        scroll.MoveToTarget(new Vector2(5000, 100), 0.4f);
        UnityHost.RunFrame(0.2f);
        // Halfway through the 0.4-second move the content is halfway there, at (360, 50).
        Assert.Equal(new Vector2(360, 50), Position(scroll));
        UnityHost.RunFrame(0.2f);
        Assert.Equal(new Vector2(720, 100), Position(scroll));

        // No frame runs: the direct move lands at once, clamped on both axes to (-720, -280).
        scroll.MoveToTargetDirectly(new Vector2(-5000, -5000));
        Assert.Equal(new Vector2(-720, -280), Position(scroll));
    }
}
