using UnityEngine;

/// <summary>
/// On an object of the town scene: hands its touches to the static events, unless a window is open
/// over the town.
/// </summary>
public class TouchWatcher : MonoBehaviour
{
    public delegate void TouchTargetHandler(GameObject go);
    public delegate void MouseUpButtonHandler();

    public static event TouchTargetHandler onClickTargetHandler;
    public static event TouchTargetHandler onMouseDownTargetHandler;
    public static event MouseUpButtonHandler onMouseUp;

    void OnPress(bool isPressed)
    {
        if (isPressed && !tk2dButton.disableTouch && onMouseDownTargetHandler != null)
        {
            onMouseDownTargetHandler(gameObject);
        }
        else if (!isPressed && onMouseUp != null)
        {
            onMouseUp();
        }
    }

    void OnClick()
    {
        if (!tk2dButton.disableTouch && onClickTargetHandler != null)
        {
            onClickTargetHandler(gameObject);
        }
    }
}
