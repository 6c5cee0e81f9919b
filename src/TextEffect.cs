/*
 * Manages one mesh effect on a Text: an Outline, a Shadow or a vertical Gradient. SetEffectType
 * stores a type name and passes any value other than empty or "None", with the font size, to the
 * Lua function OnSetTextEffect; empty or "None" destroys the current effect. The Add methods
 * create or replace the component through EnsureEffectType and set its colours. SetGreyEffect
 * swaps a Shadow's colour with a shared grey and back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Gradient = UnityEngine.UI.Extensions.Gradient;
using GradientMode = UnityEngine.UI.Extensions.GradientMode;

[RequireComponent(typeof(Text))]
public class TextEffect : MonoBehaviour
{
    [SerializeField]
    string _effectType = "None";
    [SerializeField]
    Color _effectColor;

    public string effectType
    {
        get { return _effectType; }
    }

    public Color effectColor
    {
        get { return _effectColor; }
    }

    private bool _isGrey = false;


    Text _text;
    BaseMeshEffect _effect;

    void Awake()
    {
        _text = this.GetComponent<Text>();
        SetEffectType(_effectType);
    }

    public void SetEffectType(string effectType)
    {
        _effectType = effectType;
        if (!string.IsNullOrEmpty(_effectType) && _effectType != "None")
        {
            // Runs only when a LuaManager instance exists; otherwise the type is stored and
            // nothing else changes.
            if (LuaManager.Instance)
            {
                LuaManager.Instance.CallFunction(
                    "OnSetTextEffect",
                    this,
                    _effectType,
                    _text.fontSize);
            }
        }
        else
        {
            if (_effect)
            {
                Destroy(_effect);
            }
        }
    }

    /// <summary>
    /// Replaces any other effect type with an Outline; the colour is kept for SetGreyEffect to
    /// restore.
    /// </summary>
    public void AddOutlineEffect(Color color, Vector2 distance)
    {
        this.EnsureEffectType<Outline>();
        Outline outline = _effect as Outline;
        outline.effectColor = color;
        outline.effectDistance = distance;
        _effectColor = color;
    }

    public void AddShadowEffect(Color color, Vector2 distance)
    {
        this.EnsureEffectType<Shadow>();
        Shadow shadow = _effect as Shadow;
        shadow.effectColor = color;
        shadow.effectDistance = distance;
        _effectColor = color;
    }

    public void AddGradientEffect(Color color1, Color color2)
    {
        this.EnsureEffectType<Gradient>();
        Gradient gradient = _effect as Gradient;
        gradient.GradientMode = GradientMode.Local;
        gradient.GradientDir = GradientDir.Vertical;
        gradient.Vertex1 = color1;
        gradient.Vertex2 = color2;
    }

    /// <summary>
    /// Shared by all instances. SetGreyColor changes it only for later SetGreyEffect calls.
    /// </summary>
    private static Color s_greyColor = new Color(0.27f, 0.27f, 0.27f, 1.0f);

    public void SetGreyEffect(bool isGrey)
    {
        // Repeated calls with the same state do nothing.
        if (_isGrey == isGrey)
            return;
        _isGrey = isGrey;
        // GetComponent<Shadow> also finds an Outline, since Outline derives from Shadow.
        Shadow shadow = gameObject.GetComponent<Shadow>();
        if (shadow != null)
        {
            shadow.effectColor = isGrey ? s_greyColor : _effectColor;
        }
    }

    void EnsureEffectType<T>() where T : BaseMeshEffect
    {
        // The exact type comparison replaces an existing Outline when a Shadow is requested, even
        // though Outline derives from Shadow. Destroy is deferred to the end of the frame, so the
        // old component lingers until then.
        if (_effect && _effect.GetType() != typeof(T))
        {
            Destroy(_effect);
            _effect = null;
        }

        if (!_effect)
        {
            _effect = gameObject.AddComponent<T>();
        }
    }

    public static void SetGreyColor(Color color)
    {
        s_greyColor = color;
    }
}
