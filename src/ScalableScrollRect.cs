/*
 * Pans and pinch-zooms a RectTransform with Lean Touch gestures, clamping its position so the
 * scaled target stays over the screen. The gesture handlers only compute a target scale and
 * anchored position and raise _targetSetted. Update then applies that target with short DOTween
 * tweens, at most once per half tween duration. The pinch and drag flags exclude each other, any
 * finger lift clears both, and each change is reported to Lua through the touch-state callback.
 * Finger pixels become parent-space units through a ratio measured through the render camera.
 */
using System;
using DG.Tweening;
using Lean;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class ScalableScrollRect : MonoBehaviour
{

    const int ScreenTestLength = 100;   //测量像素比使用的canvas空间长度（越长，结果越精确）
    const float TweenDuration = 0.15f;  //测试结果Duration时间
    RectTransform _rectTransform;

    Vector2 _targetSize;                //渲染目标的sizeDelta
    Vector2 _targetToScreenRatio;       //canvas空间 与 物理屏幕空间 的比例
    Camera _renderCamera;

    float _scaleMin;                    //最小缩放
    float _scaleMax;                    //最大缩放

    //Pinch缩放需要的变量
    bool _pinchScaleSetted;             //是否进入捏缩放模式
    Vector2 _pinchScaleAnchorTargetPos; //缩放中心点本地坐标
    Vector2 _pinchScaleAnchorScreenPos; //缩放中心点屏幕坐标
    Vector2 _pinchScaleStart;           //开始时的缩放
    Vector2 _pinchScaleAccValue;        //累积的缩放值
    Vector2 _pinchScaleOriginCenterPos; //开始时的物体中心点坐标
    Vector2 _pinchScaleMultiDragDeltaAccValue;//用来修正因缩放图片大小而带来的"中心点漂移感"的值

    //拖拽移动的变量(包含单指、多指)
    bool _soloDragSetted;               //是否进入拖拽模式
    Vector2 _soloDragAnchorPos;         //拖拽开始时物体的中心点坐标
    Vector2 _soloDragScreenPos;         //拖拽开始时手指位置的屏幕坐标
    Vector2 _soloDragAccValue;          //累积的拖拽偏移量
    Vector2 _soloDragSourceScale;       //开始拖拽时的缩放

    /// 移动效果需要的变量
    Vector3 _currentTargetScale;
    Vector3 _currentAnchoredPosition;
    bool _targetSetted;                 //是否有新的动画目标

    LuaFunction _onScaleChanged;        //当滚动图片缩放变化后
    LuaFunction _onTouchStateChanged;   //当开始或者停止触摸时

    /// <summary>
    /// Starting at -1 lets the first pending target pass the throttle in Update even when Time.time
    /// is near zero.
    /// </summary>
    float _lastUpdateTime = -1;

    private bool _touchEnable = true;
    public bool touchEnable
    {
        get { return _touchEnable; }
        set { _touchEnable = value; }
    }

    void Awake()
    {
        _rectTransform = transform as RectTransform;
        // Defaults to the main camera. The screen ratio is measured in Start, so SetRenderCamera
        // must run before then to affect it.
        _renderCamera = Camera.main;
        // ClampPos uses this initial rect size until SetTargetSize replaces it.
        _targetSize = _rectTransform.rect.size;
        // Default zoom range, replaceable through SetScaleRange. The pinch clamps each axis into
        // it.
        _scaleMin = 0.75f;
        _scaleMax = 1.5f;
    }

    void Start()
    {
        SetupTargetToScreenRatio();
    }

    void OnEnable()
    {
        // Subscribes to LeanTouch's static events, paired with OnDisable so a disabled or
        // destroyed object stops receiving gestures.
        AddLeanTouchListener();
    }

    void OnDisable()
    {
        RemoveLeanTouchListener();
    }

    void OnDestroy()
    {
        LuaFunctionHelper.Dispose(_onScaleChanged);
        LuaFunctionHelper.Dispose(_onTouchStateChanged);
        _onScaleChanged = null;
        _onTouchStateChanged = null;
    }

    /// <summary>
    /// Projects screen points (0,0) and (100,100) through the camera into the parent's local space
    /// and divides the difference by 100, giving parent units per pixel. For example, if the points
    /// land 200 units apart on x, ratio.x is 2 and a 10-pixel finger move shifts the target 20
    /// units.
    /// </summary>
    void SetupTargetToScreenRatio()
    {
        Vector2 p1 = _rectTransform.parent.InverseTransformPoint(_renderCamera.ScreenToWorldPoint(Vector3.zero));
        Vector2 p2 = _rectTransform.parent.InverseTransformPoint(_renderCamera.ScreenToWorldPoint(new Vector3(ScreenTestLength, ScreenTestLength)));

        _targetToScreenRatio.x = (p2 - p1).x / ScreenTestLength;
        _targetToScreenRatio.y = (p2 - p1).y / ScreenTestLength;

    }

    public void SetScaleRange(float scaleMin, float scaleMax)
    {
        _scaleMin = scaleMin;
        _scaleMax = scaleMax;
    }

    public void SetTargetSize(Vector2 value)
    {
        _targetSize = value;
    }

    public void SetRenderCamera(Camera camera)
    {
        _renderCamera = camera;
    }

    /// <summary>
    /// Replaces and disposes any earlier function. The last one is disposed in OnDestroy.
    /// </summary>
    public void RegOnScaleChanaged(LuaFunction func)
    {
        LuaFunctionHelper.Dispose(_onScaleChanged);
        _onScaleChanged = func;
    }

    public void RegOnTouchStateChanaged(LuaFunction func)
    {
        LuaFunctionHelper.Dispose(_onTouchStateChanged);
        _onTouchStateChanged = func;
    }

    /// <summary>
    /// Sends Lua a single number, the smaller axis: a scale of (1.2, 1.1) sends 1.1. An exception
    /// from the Lua call is logged, not rethrown, so a failing script does not stop the gesture.
    /// </summary>
    void OnScaleChanged(Vector2 value)
    {
        if (_onScaleChanged != null)
        {
            try
            {
                _onScaleChanged.Call(Mathf.Min(value.x, value.y));
            }
            catch (Exception ex)
            {
                Debug.LogError("Call OnScaleChanged failed.");
                Debug.LogException(ex);
            }
        }
    }

    /// <summary>
    /// Runs after the flags change, so Lua receives the new state. A finger lift sends false even
    /// if no gesture was active.
    /// </summary>
    void OnTouchStateChanged()
    {
        if (_onTouchStateChanged != null)
        {
            try
            {
                _onTouchStateChanged.Call(IsTouching());
            }
            catch (Exception ex)
            {
                Debug.LogError("Call OnTouchStateChanged failed.");
                Debug.LogException(ex);
            }
        }
    }

    void AddLeanTouchListener()
    {
        LeanTouch.OnSoloDrag += OnFingerSoloDrag;
        LeanTouch.OnMultiDrag += OnFingerMultiDrag;
        LeanTouch.OnPinch += OnFingerPinch;
        LeanTouch.OnFingerUp += OnFingerUp;
    }

    void RemoveLeanTouchListener()
    {
        LeanTouch.OnSoloDrag -= OnFingerSoloDrag;
        LeanTouch.OnMultiDrag -= OnFingerMultiDrag;
        LeanTouch.OnPinch -= OnFingerPinch;
        LeanTouch.OnFingerUp -= OnFingerUp;
    }

    /// <summary>
    /// Any lifted finger ends both modes. After a pinch, dragging resumes only once a finger lifts
    /// and the drag records a fresh anchor.
    /// </summary>
    void OnFingerUp(LeanFinger obj)
    {
        _pinchScaleSetted = false;
        _soloDragSetted = false;

        OnTouchStateChanged();
    }

    public bool IsTouching()
    {
        return _pinchScaleSetted || _soloDragSetted;
    }

    void Update()
    {
        // A pending target is applied at most once every half TweenDuration. Targets arriving in
        // between overwrite each other, so only the latest is used.
        if (_targetSetted && Time.time - _lastUpdateTime > TweenDuration / 2)
        {
            _targetSetted = false;
            _lastUpdateTime = Time.time;
            // Kills running scale and position tweens so the new ones do not compete with them.
            _rectTransform.DOKill();
            _rectTransform.DOScale(_currentTargetScale, TweenDuration);
            // While dragging, the position follows the finger centre directly instead of tweening;
            // the scale still tweens to the drag-start scale.
            if (_soloDragSetted)
            {
                //单指滑动拖拽
                if (LeanTouch.Fingers.Count > 0)
                {
                    // Uses the absolute offset of the fingers' centre since drag start, not the
                    // summed deltas.
                    Vector2 deltaPos = LeanTouch.GetCenterOfFingers() - _soloDragScreenPos;
                    _rectTransform.anchoredPosition = ClampPos(_soloDragAnchorPos + new Vector2(deltaPos.x * _targetToScreenRatio.x,
                                                                    deltaPos.y * _targetToScreenRatio.y), _rectTransform.localScale);
                }
            }
            else
            {
                // Reached in pinch mode, or after a drag whose finger lifted before this frame:
                // tweens to the stored clamped position.
                _rectTransform.DOAnchorPos(_currentAnchoredPosition, TweenDuration);
            }
        }
    }

    void OnFingerPinch(float pinchScale)
    {
        if (!touchEnable)
        {
            return;
        }
        // A pinch overrides any drag in progress.
        _soloDragSetted = false;
        // The first pinch event only records the finger-centre screen point, that point in the
        // target's local space, and the start scale and position. Its own pinchScale is not
        // applied, because the running product starts at one.
        if (!_pinchScaleSetted)
        {
            _pinchScaleSetted = true;
            _pinchScaleAnchorScreenPos = LeanTouch.GetCenterOfFingers();
            Vector3 anchorWorldPos = _renderCamera.ScreenToWorldPoint(_pinchScaleAnchorScreenPos);
            _pinchScaleAnchorTargetPos = _rectTransform.InverseTransformPoint(anchorWorldPos);
            _pinchScaleStart = _rectTransform.localScale;
            _pinchScaleOriginCenterPos = _rectTransform.anchoredPosition;
            _pinchScaleAccValue = Vector2.one;
            _pinchScaleMultiDragDeltaAccValue = Vector2.zero;
            _rectTransform.DOKill();
            OnTouchStateChanged();
        }
        else
        {
            // Each event's pinchScale is multiplied into the running product. The new scale is the
            // start scale times this product, clamped per axis to the scale range.
            _pinchScaleAccValue *= pinchScale;
            Vector2 deltaPos = LeanTouch.GetCenterOfFingers() - _pinchScaleAnchorScreenPos;

            // Recomputed from the total finger-centre move since the pinch began rather than
            // summed, so it holds the whole pan made while pinching.
            _pinchScaleMultiDragDeltaAccValue.x = deltaPos.x * _targetToScreenRatio.x;
            _pinchScaleMultiDragDeltaAccValue.y = deltaPos.y * _targetToScreenRatio.y;

            Vector3 scale = new Vector3(Mathf.Clamp(_pinchScaleStart.x * _pinchScaleAccValue.x,
                                                    _scaleMin, _scaleMax),
                               Mathf.Clamp(_pinchScaleStart.y * _pinchScaleAccValue.y,
                               _scaleMin, _scaleMax), 1);
            // Scaling moves the anchored local point away from the pivot by (scale change × local
            // position), and subtracting that keeps the point under the fingers. For example,
            // anchor local x 100, start scale 1 and new scale 1.2 give deltaScale.x 20, so x moves
            // back by 20, plus the pan.
            Vector2 deltaScale = new Vector2((scale.x - _pinchScaleStart.x) * _pinchScaleAnchorTargetPos.x,
                                            (scale.y - _pinchScaleStart.y) * _pinchScaleAnchorTargetPos.y);
            Vector2 anchoredPosition = new Vector2(_pinchScaleOriginCenterPos.x - deltaScale.x + _pinchScaleMultiDragDeltaAccValue.x,
                                                _pinchScaleOriginCenterPos.y - deltaScale.y + _pinchScaleMultiDragDeltaAccValue.y);
            //锁到边界
            anchoredPosition = ClampPos(anchoredPosition, scale);

            _currentTargetScale = scale;
            _currentAnchoredPosition = anchoredPosition;
            _targetSetted = true;

            OnScaleChanged(scale);
        }
    }

    /// <summary>
    /// Limits each axis to plus or minus (half the scaled target size minus half the screen size in
    /// parent units). For example, screen width 1000 px, ratio 1, target width 2000 and scale 1
    /// give -500..500, so an x of 700 becomes 500.
    /// </summary>
    public Vector2 ClampPos(Vector3 anchoredPositionTarget, Vector3 targetScale)
    {
        return new Vector2(Mathf.Clamp(anchoredPositionTarget.x,
                      (Screen.width * 0.5f) * _targetToScreenRatio.x - _targetSize.x * 0.5f * targetScale.x,
                      -(Screen.width * 0.5f) * _targetToScreenRatio.x + _targetSize.x * 0.5f * targetScale.x),
                      Mathf.Clamp(anchoredPositionTarget.y,
                      (Screen.height * 0.5f) * _targetToScreenRatio.y - _targetSize.y * 0.5f * targetScale.y,
                      -(Screen.height * 0.5f) * _targetToScreenRatio.y + _targetSize.y * 0.5f * targetScale.y));

    }

    /// <summary>
    /// Measures the ratio here if Start has not run yet, then tweens the local position linearly to
    /// a point clamped with the current localScale.
    /// </summary>
    public void MoveToTarget(Vector2 targetLocalPos, float duration)
    {
        if (_targetToScreenRatio == Vector2.zero)
        {
            this.SetupTargetToScreenRatio();
        }
        Vector2 dest = ClampPos(targetLocalPos, _rectTransform.localScale);
        _rectTransform.DOLocalMove(dest, duration).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Same clamp as MoveToTarget, but the target jumps at once with no tween.
    /// </summary>
    public void MoveToTargetDirectly(Vector2 targetLocalPos)
    {
        if (_targetToScreenRatio == Vector2.zero)
        {
            this.SetupTargetToScreenRatio();
        }
        Vector2 dest = ClampPos(targetLocalPos, _rectTransform.localScale);
        _rectTransform.localPosition = dest;
    }

    /// <summary>
    /// touchEnable gates drag and pinch but not finger lifts. Drag events are ignored while
    /// pinching and kill running tweens so they do not fight the finger.
    /// </summary>
    void OnFingerSoloDrag(Vector2 soloDragDelta)
    {
        if (!touchEnable)
        {
            return;
        }
        if (!_pinchScaleSetted)
        {
            _rectTransform.DOKill();
            // The first drag event stores position, finger-centre screen point and scale. Its
            // delta seeds the accumulated offset.
            if (!_soloDragSetted)
            {
                _soloDragSetted = true;
                _soloDragAnchorPos = _rectTransform.anchoredPosition;
                _soloDragScreenPos = LeanTouch.GetCenterOfFingers();
                _soloDragSourceScale = _rectTransform.localScale;
                _soloDragAccValue = soloDragDelta;
                OnTouchStateChanged();
            }
            else
            {
                // The summed deltas give a clamped target that Update uses only if the finger
                // lifted before the throttled apply; otherwise Update follows the finger centre.
                _soloDragAccValue += soloDragDelta;
                _currentTargetScale = _soloDragSourceScale;
                _currentAnchoredPosition = ClampPos(_soloDragAnchorPos + new Vector2(_soloDragAccValue.x * _targetToScreenRatio.x,
                                            _soloDragAccValue.y * _targetToScreenRatio.y), _rectTransform.localScale);
                _targetSetted = true;
            }
        }
    }

    /// <summary>
    /// Multi-finger drags move the target exactly as solo drags do.
    /// </summary>
    void OnFingerMultiDrag(Vector2 multiDragDelta)
    {
        this.OnFingerSoloDrag(multiDragDelta);
    }
}
