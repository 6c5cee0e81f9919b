// Plays the host's part: builds a canvas with the components, hands LuaManager the game's Lua,
// runs frames, clicks tabs, sets values, and prints one line a job.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
    static void Main()
    {
        Screen.SetResolution(2400, 1080, true);
        new GameObject("Camera", typeof(Camera));
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(CanvasScaler), typeof(ScreenAdaptiver));
        Console.WriteLine("ScreenAdaptiver: 2400x1080 matches " + canvas.GetComponent<CanvasScaler>().matchWidthOrHeight + ", canvas " + ScreenAdaptiver.GetCanvasSize());

        LuaManager lua = new GameObject("Lua").AddComponent<LuaManager>();
        lua.DoString(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "game.lua")));

        GameObject icon = new GameObject("Icon", typeof(RectTransform));
        UnityHost.Add<Image>(icon, "_sprite", Sprite.Create(new Rect(0, 0, 64, 32), 100, Vector4.zero));
        icon.AddComponent<SetNativeSize>();
        UnityHost.RunFrame(0.02f);
        Console.WriteLine("SetNativeSize: size " + ((RectTransform)icon.transform).sizeDelta + ", component left: " + (bool)icon.GetComponent<SetNativeSize>());

        TabButton[] buttons = new TabButton[3];
        for (int i = 0; i < buttons.Length; ++i)
        {
            GameObject tab = new GameObject("Tab", typeof(RectTransform), typeof(Button));
            buttons[i] = UnityHost.Add<SwapTabButton>(tab, "_button", tab.GetComponent<Button>(), "_normalTarget", new GameObject("Normal"), "_selectedTarget", new GameObject("Selected"));
        }
        TabGroup tabs = UnityHost.Add<TabGroup>(new GameObject("Tabs"), "_buttons", buttons);
        lua.CallFunction("BindTabs", tabs);
        UnityHost.Click(buttons[1].GetButton());
        UnityHost.Click(buttons[1].GetButton());
        object[] told = lua.DoString("return tabIndex, tabChanges");
        Console.WriteLine("Tabs: tab 1 clicked twice, selected " + tabs.selectedIndex + ", Lua told index " + told[0] + " " + told[1] + " time(s)");

        GameObject bar = new GameObject("Bar", typeof(RectTransform));
        SizeDeltaProgress progress = UnityHost.Add<SizeDeltaProgress>(new GameObject("Progress"), "_target", bar.transform, "_maxSize", 200f);
        progress.SetValue(0.5f, false);
        string instant = ((RectTransform)bar.transform).sizeDelta.ToString();
        lua.CallFunction("FillProgress", progress, 0.8);
        for (int i = 0; i < 20; ++i)
        {
            UnityHost.RunFrame(0.02f);
        }
        told = lua.DoString("return progressDuration, progressDone");
        Console.WriteLine("SizeDeltaProgress: 0.5 at once " + instant + ", 0.8 over " + string.Format("{0:F2}", told[0]) + " s " + ((RectTransform)bar.transform).sizeDelta + ", Lua callback ran " + told[1] + " time(s)");

        GameObject label = new GameObject("Label", typeof(RectTransform), typeof(Text));
        TextEffect effect = UnityHost.Add<TextEffect>(label, "_effectType", "Outline");
        Outline outline = label.GetComponent<Outline>();
        string added = outline.effectColor.ToString();
        effect.SetGreyEffect(true);
        string grey = outline.effectColor.ToString();
        effect.SetEffectType("None");
        Console.WriteLine("TextEffect: Outline " + added + ", grey " + grey + ", after None an effect left: " + (bool)label.GetComponent<BaseMeshEffect>());
    }
}
