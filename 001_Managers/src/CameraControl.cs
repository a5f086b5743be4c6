/// <summary>
/// The town camera's control.
/// </summary>
public class CameraControl
{
    private static CameraControl _instance = new CameraControl();

    public static CameraControl instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Drags the town camera; none until the town has one.
    /// </summary>
    public CameraDragger dragger;
}
