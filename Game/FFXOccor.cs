/// <summary>
/// Plays the hit of the visual shown by frame fxID.
/// </summary>
public class FFXOccor : FrameData
{
	public int fxID;

	public FFXOccor(int fxID)
	{
		this.fxID = fxID;
	}
}
