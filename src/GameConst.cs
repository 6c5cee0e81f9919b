using UnityEngine;

public class GameConst
{
    // The canvas' reference resolution.
    public static readonly Vector2 ReferenceResolution = new Vector2(1280, 720);
}
