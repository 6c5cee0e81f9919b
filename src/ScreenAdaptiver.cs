/*
 * Chooses the CanvasScaler's width/height match from the screen aspect and computes the resulting
 * canvas size with the same comparison. A screen wider than the reference aspect matches height; a
 * taller one matches width. Runs in edit mode too and needs a CanvasScaler on the same object.
 */
using UnityEngine.UI;
using UnityEngine;

[ExecuteInEditMode]
public class ScreenAdaptiver : MonoBehaviour
{
    void Awake()
    {
        Adaptive();
    }

    void Adaptive()
    {
        CanvasScaler scaler = GetComponent<CanvasScaler>();
        Vector2 resolution = GameUtils.GetResolution();

        bool isScreenHeight = resolution.y / resolution.x < (GameConst.ReferenceResolution.y / GameConst.ReferenceResolution.x);
        scaler.matchWidthOrHeight = isScreenHeight ? 1 : 0;
    }

    /// <summary>
    /// The matched side keeps its reference length. For example, with a reference of 1920x1080 and
    /// a 2400x1080 screen, 0.45 &lt; 0.5625 gives a 2400x1080 canvas. Equal aspects return the
    /// reference.
    /// </summary>
    public static Vector2 GetCanvasSize()
    {
        Vector2 resolution = GameUtils.GetResolution();

        float screenRatio = resolution.y / resolution.x;
        float defaultRatio = (GameConst.ReferenceResolution.y / GameConst.ReferenceResolution.x);

        Vector2 canvasSize = GameConst.ReferenceResolution;

        if (screenRatio < defaultRatio)
        {
            //canvas的高度不变
            float ratio = GameConst.ReferenceResolution.y / resolution.y;
            canvasSize.x = resolution.x * ratio;
        }
        else if (screenRatio > defaultRatio)
        {
            //canvas的宽度不变
            float ratio = GameConst.ReferenceResolution.x / resolution.x;
            canvasSize.y = resolution.y * ratio;
        }

        return canvasSize;
    }
}
