/*
 * Gives each serialized button its array index in Awake and keeps a single selectedIndex, where -1
 * means none. Select updates every button and notifies Lua only when the index actually changes.
 */
using LuaInterface;
using UnityEngine;

//该组件职责：接收TabButton发来的选中请求并通知各个TabButton它们各自是否选中
public class TabGroup : MonoBehaviour
{
    public int selectedIndex { get; private set; }

    [SerializeField]
    TabButton[] _buttons;
    LuaFunction _onChanged;

    void Awake()
    {
        // Null slots are skipped but still count, so indexes always match array positions.
        for (int i = 0; i < buttonCount; ++i)
        {
            if (_buttons[i] != null)
            {
                _buttons[i].Initialize(this, i);
            }
        }

        // Starts with no tab selected, matching the buttons' initial unselected state.
        selectedIndex = -1;
    }

    public void Select(int index)
    {
        int count = buttonCount;
        // Normalises an out-of-range index to -1: with 3 buttons, Select(5) deselects all three
        // and Lua receives -1.
        if (index < 0 || index >= count)
        {
            index = -1;
        }

        if (selectedIndex != index)
        {
            selectedIndex = index;

            for (int i = 0; i < count; ++i)
            {
                _buttons[i].OnSelected(index == i);
            }

            LuaFunctionHelper.Call(_onChanged, index);
        }
    }

    /// <summary>
    /// Replaces and disposes any earlier function. The last one is disposed in OnDestroy.
    /// </summary>
    public void OnChanged(LuaFunction func)
    {
        LuaFunctionHelper.Dispose(_onChanged);
        _onChanged = func;
    }

    public TabButton GetButton(int index)
    {
        if (index >= 0 && index < buttonCount)
        {
            return _buttons[index];
        }
        else
        {
            return null;
        }
    }

    void OnDestroy()
    {
        LuaFunctionHelper.Dispose(_onChanged);
        _onChanged = null;
    }

    public int buttonCount
    {
        get
        {
            return _buttons == null ? 0 : _buttons.Length;
        }
    }
}
