// Plays the host's part: builds a canvas with the components, hands LuaManager the game's Lua,
// runs frames, clicks tabs, sets values, touches the screen, rebuilds meshes, and prints one line a job.
using System;
using System.IO;
using Lean;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main drives each check in turn and prints one line per check. Later checks reuse the screen
/// size, camera, canvas and LuaManager set up at its start, so their order matters.
/// </summary>
public class Program
{
    static void Main()
    {
        // 2400x1080 has an aspect of about 2.22, which is wider than the 1280x720 reference
        // resolution in GameConst (about 1.78). The scroll checks below also rely on this size,
        // whose centre is (1200, 540).
        Screen.SetResolution(2400, 1080, true);
        // The object is active, so the camera's Awake runs as it is created and sets Camera.main.
        // The stub camera maps a screen point to world space by subtracting half the screen size.
        new GameObject("Camera", typeof(Camera));
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(CanvasScaler), typeof(ScreenAdaptiver));
        Console.WriteLine("ScreenAdaptiver: 2400x1080 matches " + canvas.GetComponent<CanvasScaler>().matchWidthOrHeight + ", canvas " + ScreenAdaptiver.GetCanvasSize());

        // AddComponent wakes LuaManager at once, which creates the Lua state and Instance, so this
        // must come before the first DoString or CallFunction.
        LuaManager lua = new GameObject("Lua").AddComponent<LuaManager>();
        // game.lua is read from beside the executable, and File.ReadAllText throws if it is not
        // there. Every CallFunction below does nothing unless this chunk defines a global function
        // of that name.
        lua.DoString(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "game.lua")));

        GameObject icon = new GameObject("Icon", typeof(RectTransform));
        // The field name and value pair fills the Image's private _sprite, on a 64 by 32 rect,
        // before the component wakes.
        UnityHost.Add<Image>(icon, "_sprite", Sprite.Create(new Rect(0, 0, 64, 32), 100, Vector4.zero));
        icon.AddComponent<SetNativeSize>();
        UnityHost.RunFrame(0.02f);
        // The bool cast is false for a null or destroyed component, so it shows whether
        // SetNativeSize is still on the object after one 0.02 s frame.
        Console.WriteLine("SetNativeSize: size " + ((RectTransform)icon.transform).sizeDelta + ", component left: " + (bool)icon.GetComponent<SetNativeSize>());

        TabButton[] buttons = new TabButton[3];
        for (int i = 0; i < buttons.Length; ++i)
        {
            GameObject tab = new GameObject("Tab", typeof(RectTransform), typeof(Button));
            // Each tab gets its own Button, found with GetComponent, and fresh Normal and Selected
            // objects.
            buttons[i] = UnityHost.Add<SwapTabButton>(tab, "_button", tab.GetComponent<Button>(), "_normalTarget", new GameObject("Normal"), "_selectedTarget", new GameObject("Selected"));
        }
        TabGroup tabs = UnityHost.Add<TabGroup>(new GameObject("Tabs"), "_buttons", buttons);
        lua.CallFunction("BindTabs", tabs);
        // The same tab is clicked twice so the printed count shows what Lua hears when an already
        // selected tab is picked again.
        UnityHost.Click(buttons[1].GetButton());
        UnityHost.Click(buttons[1].GetButton());
        // DoString returns the chunk's results in order, so told[0] is the Lua global tabIndex and
        // told[1] is tabChanges.
        object[] told = lua.DoString("return tabIndex, tabChanges");
        Console.WriteLine("Tabs: tab 1 clicked twice, selected " + tabs.selectedIndex + ", Lua told index " + told[0] + " " + told[1] + " time(s)");

        GameObject bar = new GameObject("Bar", typeof(RectTransform));
        SizeDeltaProgress progress = UnityHost.Add<SizeDeltaProgress>(new GameObject("Progress"), "_target", bar.transform, "_maxSize", 200f);
        progress.SetValue(0.5f, false);
        // This is read before any frame runs, so it shows only what SetValue did by itself.
        string instant = ((RectTransform)bar.transform).sizeDelta.ToString();
        lua.CallFunction("FillProgress", progress, 0.8);
        // Twenty frames of 0.02 s give 0.4 s of frame time before the bar's size and the Lua
        // globals are read.
        for (int i = 0; i < 20; ++i)
        {
            UnityHost.RunFrame(0.02f);
        }
        told = lua.DoString("return progressDuration, progressDone");
        Console.WriteLine("SizeDeltaProgress: 0.5 at once " + instant + ", 0.8 over " + string.Format("{0:F2}", told[0]) + " s " + ((RectTransform)bar.transform).sizeDelta + ", Lua callback ran " + told[1] + " time(s)");

        GameObject label = new GameObject("Label", typeof(RectTransform), typeof(Text));
        TextEffect effect = UnityHost.Add<TextEffect>(label, "_effectType", "Outline");
        Outline outline = label.GetComponent<Outline>();
        // The colour is captured as text before SetGreyEffect, so the two prints compare it before
        // and after.
        string added = outline.effectColor.ToString();
        effect.SetGreyEffect(true);
        string grey = outline.effectColor.ToString();
        effect.SetEffectType("None");
        // Shadow, Outline and Gradient all derive from BaseMeshEffect, so this is false only if no
        // mesh effect of any of these kinds remains on the label.
        Console.WriteLine("TextEffect: Outline " + added + ", grey " + grey + ", after None an effect left: " + (bool)label.GetComponent<BaseMeshEffect>());

        // The content is 3000 by 1500, larger than the 2400 by 1080 screen in both directions.
        RectTransform content = (RectTransform)new GameObject("Content", typeof(RectTransform)).transform;
        content.parent = canvas.transform;
        content.sizeDelta = new Vector2(3000, 1500);
        ScalableScrollRect scroll = content.gameObject.AddComponent<ScalableScrollRect>();
        lua.CallFunction("BindScroll", scroll);
        UnityHost.RunFrame(0.1f);
        // Each RunFrame after a move lets the LeanTouch stub raise a solo drag by the finger's
        // move since the previous frame: 10 px, then 600 px.
        LeanFinger finger = UnityHost.FingerDown(new Vector2(1200, 540));
        finger.ScreenPosition = new Vector2(1210, 540);
        UnityHost.RunFrame(0.1f);
        finger.ScreenPosition = new Vector2(1810, 540);
        UnityHost.RunFrame(0.1f);
        // The printed bound 300 equals (3000 - 2400) / 2, half the width by which the content
        // overhangs the screen.
        Console.WriteLine("ScalableScrollRect: 3000x1500 dragged 600 px right, position " + content.anchoredPosition + " (bound 300)");
        UnityHost.FingerUp(finger);
        // The fingers sit 50 px either side of x 1200, the screen's centre, and move apart
        // symmetrically. Their centre never moves, so the stub's multi-drag delta is zero.
        LeanFinger left = UnityHost.FingerDown(new Vector2(1150, 540));
        LeanFinger right = UnityHost.FingerDown(new Vector2(1250, 540));
        left.ScreenPosition = new Vector2(1140, 540);
        right.ScreenPosition = new Vector2(1260, 540);
        UnityHost.RunFrame(0.1f);
        // Each finger's distance from the centre goes 50, 60, 72, so each moved frame's spread is
        // 1.2 times the previous frame's.
        left.ScreenPosition = new Vector2(1128, 540);
        right.ScreenPosition = new Vector2(1272, 540);
        UnityHost.RunFrame(0.1f);
        // Nothing has moved since the last frame, so the stub raises no drag or pinch here.
        UnityHost.RunFrame(0.1f);
        Console.WriteLine("ScalableScrollRect: pinched 1.2 about the screen's centre, position " + content.anchoredPosition + ", scale " + (Vector2)content.localScale + ", Lua told scale " + string.Format("{0:F2}", lua.DoString("return lastScale")[0]));
        UnityHost.FingerUp(left);
        UnityHost.FingerUp(right);
        // This frame removes both lifted fingers from Fingers and raises OnFingerUp for each.
        UnityHost.RunFrame(0.1f);
        Console.WriteLine("ScalableScrollRect: drag, lift, pinch, lift; Lua told touching: " + lua.DoString("return touchStates")[0]);
        scroll.MoveToTarget(new Vector2(-1000, 0), 0.3f);
        // Two frames of 0.15 s split the 0.3 s duration, so the first read falls at half the
        // move's time and the second at its end.
        UnityHost.RunFrame(0.15f);
        string halfway = content.anchoredPosition.ToString();
        UnityHost.RunFrame(0.15f);
        // If the pinch left a scale of 1.2, the content is 3600 wide, and (3600 - 2400) / 2 = 600
        // gives the printed bound.
        Console.WriteLine("ScalableScrollRect: MoveToTarget (-1000, 0) over 0.3 s, halfway " + halfway + ", then " + content.anchoredPosition + " (bound -600)");

        GameObject fill = new GameObject("Fill", typeof(RectTransform));
        ((RectTransform)fill.transform).sizeDelta = new Vector2(200, 100);
        // The fill is 200 by 100, and its sprite is 100 by 100 with 20-pixel borders on every
        // side.
        UIFillSlicedImage sliced = UnityHost.Add<UIFillSlicedImage>(fill, "_sprite", Sprite.Create(new Rect(0, 0, 100, 100), 100, new Vector4(20, 20, 20, 20)));
        sliced.SetSliceFillAmount(0.5f);
        foreach (UIFillSlicedImage.EdgeFillMethod method in new UIFillSlicedImage.EdgeFillMethod[] { UIFillSlicedImage.EdgeFillMethod.CutOut, UIFillSlicedImage.EdgeFillMethod.SlicedEdge })
        {
            // The public field is set directly and the mesh is rebuilt straight after, because the
            // stub's SetVerticesDirty does nothing.
            sliced.m_EdgeFillMethod = method;
            VertexHelper mesh = UnityHost.RebuildMesh(sliced);
            // Starting at the float extremes lets the first vertex set both ends. An empty mesh
            // would print those extremes and 0 quads.
            float fillStart = float.MaxValue;
            float fillEnd = float.MinValue;
            foreach (Vector3 position in mesh.positions)
            {
                fillStart = Math.Min(fillStart, position.x);
                fillEnd = Math.Max(fillEnd, position.x);
            }
            // The quad count divides the vertex count by four, which holds only if the mesh is
            // built from four-vertex quads.
            Console.WriteLine("UIFillSlicedImage: 200 wide, borders 20, " + method + " at 0.5 fills x " + string.Format("{0:F1} to {1:F1}", fillStart, fillEnd) + " in " + mesh.positions.Count / 4 + " quads");
        }
    }
}
