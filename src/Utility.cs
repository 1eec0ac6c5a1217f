using UnityEngine;

/// <summary>
/// Touch helpers for the 2D buttons.
/// </summary>
public static class Utility {

    public static TouchPhase getTouched_Phase2D(int index)
    {
        // With no such touch, Canceled is returned, so callers never see Began.
        if (Input.touchCount > index)
        {
            return Input.GetTouch(index).phase;
        }
        return TouchPhase.Canceled;
    }

    public static bool isClicked_2D(BoxCollider2D collider)
    {
        return collider.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position));
    }
}
