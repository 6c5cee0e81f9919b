// Stand-in for the host's part of the Unity engine, for the example and the tests: fills
// components as a scene load would, runs frames and clicks buttons. Screen.SetResolution sets the
// screen size.
using System.Collections.Generic;
using DG.Tweening;
using Lean;
using UnityEngine;
using UnityEngine.UI;

public static class UnityHost
{
    // Adds a component whose serialized fields (name, value, name, value...) are filled before it
    // wakes.
    public static T Add<T>(GameObject gameObject, params object[] fields) where T : Component
    {
        return (T)gameObject.Add(typeof(T), fields);
    }

    // Destroys every object and lets go of the fingers, as loading an empty scene does.
    public static void NewScene()
    {
        LeanTouch.Fingers.Clear();
        foreach (GameObject gameObject in GameObject.s_live.ToArray())
        {
            Object.Destroy(gameObject);
        }
    }

    // One frame: time moves on, Lean Touch raises the gestures, Start goes to what has not started,
    // then Update to all, then the tweens move.
    public static void RunFrame(float deltaTime)
    {
        Time.time += deltaTime;
        LeanTouch.UpdateGestures();
        List<Component> components = new List<Component>();
        foreach (GameObject gameObject in GameObject.s_live)
        {
            if (gameObject.activeSelf)
            {
                components.AddRange(gameObject._components);
            }
        }
        foreach (Component component in components)
        {
            if (component && !component._started)
            {
                component._started = true;
                component.Send("Start");
            }
        }
        foreach (Component component in components)
        {
            if (component)
            {
                component.Send("Update");
            }
        }
        Tween.StepAll(deltaTime);
    }

    // Rebuilds the image's mesh, as the canvas does before drawing.
    public static VertexHelper RebuildMesh(Image image)
    {
        return image.PopulateMesh();
    }

    // A finger put down at a screen position. The player moves it by setting its ScreenPosition;
    // the next frame raises the gestures.
    public static LeanFinger FingerDown(Vector2 screenPosition)
    {
        LeanFinger finger = new LeanFinger();
        finger.ScreenPosition = screenPosition;
        finger._lastScreenPosition = screenPosition;
        LeanTouch.Fingers.Add(finger);
        return finger;
    }

    // The finger is lifted in the next frame.
    public static void FingerUp(LeanFinger finger)
    {
        finger._lifted = true;
    }

    // A player's click: nothing happens while the button is not interactable.
    public static void Click(Button button)
    {
        if (button.interactable)
        {
            button.onClick.Invoke();
        }
    }
}
