/*
 * Builds three tabs, each a Button with a normal and a selected object, under a TabGroup bound to
 * Lua, then checks selection by click and by index.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TabTests : SceneTest
{
    [Fact]
    public void AClickSelectsOneTabSwapsItsLookAndTellsLua()
    {
        LuaManager lua = StartLua();
        SwapTabButton[] buttons = new SwapTabButton[3];
        GameObject[] normal = new GameObject[3];
        GameObject[] selected = new GameObject[3];
        for (int i = 0; i < buttons.Length; ++i)
        {
            GameObject tab = new GameObject("Tab", typeof(Button));
            normal[i] = new GameObject("Normal");
            selected[i] = new GameObject("Selected");
            buttons[i] = UnityHost.Add<SwapTabButton>(tab, "_button", tab.GetComponent<Button>(), "_normalTarget", normal[i], "_selectedTarget", selected[i]);
        }
        TabGroup tabs = UnityHost.Add<TabGroup>(new GameObject("Tabs"), "_buttons", buttons);
        lua.CallFunction("BindTabs", tabs);

        UnityHost.Click(buttons[1].GetButton());
        // The second click does nothing: UnityHost.Click skips a button that is not interactable,
        // which the selected tab's button now is.
        UnityHost.Click(buttons[1].GetButton());

        Assert.Equal(1, tabs.selectedIndex);
        Assert.False(buttons[1].GetButton().interactable);
        Assert.True(buttons[0].GetButton().interactable);
        Assert.True(selected[1].activeSelf);
        Assert.False(normal[1].activeSelf);
        Assert.False(selected[0].activeSelf);
        Assert.True(normal[0].activeSelf);
        // Lua numbers come back as long; the two clicks count as one change.
        Assert.Equal(new object[] { 1L, 1L }, lua.DoString("return tabIndex, tabChanges"));

        tabs.Select(3);

        // Index 3 is past the last of the three tabs, so nothing is selected, -1 is reported and
        // the old tab gets its normal look back.
        Assert.Equal(-1, tabs.selectedIndex);
        Assert.True(buttons[1].GetButton().interactable);
        Assert.False(selected[1].activeSelf);
        Assert.Equal(new object[] { -1L, 2L }, lua.DoString("return tabIndex, tabChanges"));
    }
}
