/*
 * A tab button that shows its normal object when unselected and its selected object when selected.
 * OnSelected refreshes only on a real change, after the base has stored the new state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwapTabButton : TabButton
{
    [SerializeField]
    GameObject _normalTarget;
    [SerializeField]
    GameObject _selectedTarget;

    private void Awake()
    {
        SetTargetActive();
    }

    internal override void OnSelected(bool value)
    {
        if (_isSelected != value)
        {
            base.OnSelected(value);
            SetTargetActive();
        }
    }

    private void SetTargetActive()
    {
        _normalTarget.gameObject.SetActive(!_isSelected);
        _selectedTarget.gameObject.SetActive(_isSelected);
    }
}
