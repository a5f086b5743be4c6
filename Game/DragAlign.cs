/// <summary>
/// Where CameraDragger.AutoDrag takes the town camera.
/// </summary>
public enum DragAlign
{
    Left,
    Center,
    Right,
}
