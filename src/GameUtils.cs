using UnityEngine;

public class GameUtils
{
    /// <summary>
    /// The screen's size in pixels.
    /// </summary>
    public static Vector2 GetResolution()
    {
        return new Vector2(Screen.width, Screen.height);
    }
}
