/// <summary>
/// One instruction of the match for its view; the match keeps them in order so they can be replayed.
/// </summary>
public abstract class FrameData
{
}
