/// <summary>
/// Kinds of fights, and of the chapters of the book they are fought in.
/// </summary>
public enum DotaType
{
    Normal,
    Activity,
    Prediction,
}
