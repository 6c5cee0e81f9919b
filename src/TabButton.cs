/*
 * Initialize hooks the button so a click asks the group to select this index; the group then calls
 * OnSelected on every button.
 */
using UnityEngine;
using UnityEngine.UI;

// 该组件职责：接收点击事件并通知TabGroup选中自己
public class TabButton : MonoBehaviour
{
    [SerializeField]
    Button _button;

    protected TabGroup _tabGroup;
    protected int _index;
    protected bool _isSelected;

    // 被TabGroup调用初始化
    internal virtual void Initialize(TabGroup tabGroup, int index)
    {
        _tabGroup = tabGroup;
        _index = index;

        // Each call adds one more listener, so it must run once; TabGroup calls it once per button
        // in its Awake.
        _button.onClick.AddListener(OnClick);
    }

    // 被TabGroup调用通知改变自身选中状态
    internal virtual void OnSelected(bool value)
    {
        if (_isSelected != value)
        {
            _isSelected = value;

            // Makes the selected tab's button non-interactable so it cannot be clicked again.
            _button.interactable = !value;
        }
    }

    protected virtual void OnClick()
    {
        _tabGroup.Select(_index);
    }

    public Button GetButton()
    {
        return _button;
    }
}
