using UnityEngine;

/// <summary>
/// A window's settings, set on its view.
/// </summary>
public class Layout_Panel : MonoBehaviour
{
    public bool isPopup;
    public bool hasMask;
    /// <summary>
    /// The mask sits under the UI layer with its own UIPanel instead of inside the window.
    /// </summary>
    public bool isMaskFixed;
    public bool canPool = true;
    public bool shouldHideScene;
    public bool shouldHideMainCity;
    public bool shouldHideParenetPanel;
}
