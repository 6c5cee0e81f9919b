/*
 * Checks that SizeDeltaProgress sets a RectTransform's width to value times _maxSize, at once or
 * through a tween started from Lua.
 */
using UnityEngine;
using Xunit;

public class SizeDeltaProgressTests : SceneTest
{
    [Fact]
    public void AnimatedValueReachesItsSizeAndCallsLuaOnce()
    {
        LuaManager lua = StartLua();
        RectTransform bar = (RectTransform)new GameObject("Bar", typeof(RectTransform)).transform;
        SizeDeltaProgress progress = UnityHost.Add<SizeDeltaProgress>(new GameObject("Progress"), "_target", bar, "_maxSize", 200f);
        progress.SetValue(0.5f, false);
        // This call sets the width at once: 0.5 × 200.
        Assert.Equal(100, bar.sizeDelta.x);

        lua.CallFunction("FillProgress", progress, 0.8);
        UnityHost.RunFrame(0.2f);

        Assert.Equal(0.37, (double)lua.DoString("return progressDuration")[0], 3);
        Assert.True(bar.sizeDelta.x < 160);
        // 0.2 seconds into the 0.37-second tween the bar is short of 160 and the completion count
        // is still 0.
        Assert.Equal(0L, lua.DoString("return progressDone")[0]);
        UnityHost.RunFrame(0.2f);
        // After 0.4 seconds it ends at 0.8 × 200 = 160 and the count becomes 1.
        Assert.Equal(160, bar.sizeDelta.x, 3);
        Assert.Equal(1L, lua.DoString("return progressDone")[0]);

        // A new value kills the running tween, so its callback never runs.
        lua.CallFunction("FillProgress", progress, 0.2);
        progress.SetValue(0.6f, false);
        UnityHost.RunFrame(1);
        Assert.Equal(120, bar.sizeDelta.x, 3);
        Assert.Equal(1L, lua.DoString("return progressDone")[0]);

        // Less than two units apart is applied at once.
        Assert.Equal(0, progress.SetValue(0.605f));
        // 0.605 × 200 is 121, one unit from the current 120.
        Assert.Equal(121, bar.sizeDelta.x, 3);
    }
}
