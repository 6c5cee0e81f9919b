/*
 * Shows a progress value from 0 to 1 by resizing one axis of a target's sizeDelta between _minSize
 * and _maxSize. Every SetValue overload funnels into one method. That method kills any running
 * tween, stores the destination, and then either tweens or sets the size at once. An optional Lua
 * callback runs when the size is reached and is then disposed. GetValue reads the current size
 * back, so during a tween it differs from GetDestValue.
 */
using LuaInterface;
using DG.Tweening;
using UnityEngine;

public class SizeDeltaProgress : MonoBehaviour
{
    [SerializeField]
    Axis _axis;
    [SerializeField]
    RectTransform _target;
    [SerializeField]
    float _minSize;
    [SerializeField]
    float _maxSize;
    [SerializeField]
    float _minDuration = 0.1f;
    [SerializeField]
    float _maxDuration = 1.0f;
    // 当差在这个值以下时直接执行
    float _minAnimSize = 2.0f;

    float _destValue;
    Tween _tween;
    LuaFunction _callback;

    void Awake()
    {
        // Starts empty, without animating.
        SetValue(0.0f, false);
    }

    public RectTransform target
    {
        get { return _target; }
    }

    public float GetValue()
    {
        if (_target == null)
            return 0.0f;
        float diff = _maxSize - _minSize;
        if (_axis == Axis.Horizontal)
        {
            return Mathf.Clamp01((_target.sizeDelta.x - _minSize) / diff);
        }
        else
        {
            return Mathf.Clamp01((_target.sizeDelta.y - _minSize) / diff);
        }
    }

    public float GetDestValue()
    {
        return _destValue;
    }

    public float SetValue(float value, LuaFunction callback)
    {
        return SetValue(value, true, callback);
    }

    public float SetValue(float value)
    {
        return SetValue(value, true, null);
    }

    public float SetValue(float value, bool playAnim)
    {
        return SetValue(value, playAnim, null);
    }

    public float SetValue(float value, bool playAnim, LuaFunction callback)
    {
        if (_target == null)
        {
            return 0.0f;
        }

        if (_tween != null)
        {
            // A new value kills the running tween, and that tween's OnComplete callback then never
            // runs: it is disposed here.
            _tween.Kill();
            LuaFunctionHelper.Dispose(_callback);
            _callback = null;
        }

        // Out-of-range input is clamped, so 1.5 becomes 1.
        value = Mathf.Clamp01(value);
        _destValue = value;

        float newSize = Mathf.Lerp(_minSize, _maxSize, value);
        // 做动画
        if (playAnim)
        {
            // Animates only when the size changes by at least _minAnimSize units. For example,
            // with sizes 0..200 and a move from 0.25 to 0.75, diffSize is 100 and the duration is
            // lerp(0.1, 1.0, 0.5) = 0.55 s, which is returned so callers can wait.
            float currentValue = GetValue();
            float diffValue = Mathf.Abs(currentValue - value);
            float diffSize = diffValue * (_maxSize - _minSize);


            if (diffSize >= _minAnimSize)
            {
                float duration = Mathf.Lerp(_minDuration, _maxDuration, diffValue);
                _tween = _target.DOSizeDelta(GetSize(newSize), duration);
                if (callback != null)
                {
                    // Stored only so a later SetValue can dispose it if this tween is killed; the
                    // completion handler clears it first.
                    _callback = callback;
                    _tween.OnComplete(() =>
                        {
                            _callback = null;
                            callback.Call();
                            callback.Dispose();
                        });
                }
                return duration;
            }
        }

        // 不做动画
        _target.sizeDelta = GetSize(newSize);

        // The instant path calls and disposes the callback right away and returns 0.
        if (callback != null)
        {
            callback.Call();
            callback.Dispose();
        }

        return 0.0f;
    }

    /// <summary>
    /// Puts the new length on the chosen axis and keeps the other axis as it is.
    /// </summary>
    private Vector2 GetSize(float size)
    {
        if (_axis == Axis.Horizontal)
        {
            return new Vector2(size, _target.sizeDelta.y);
        }
        else
        {
            return new Vector2(_target.sizeDelta.x, size);
        }
    }

    private enum Axis
    {
        Horizontal,
        Vertical
    }
}
