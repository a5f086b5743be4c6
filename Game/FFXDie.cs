/// <summary>
/// Removes the visual shown by frame fxID.
/// </summary>
public class FFXDie : FrameData
{
	public int fxID;

	public FFXDie(int fxID)
	{
		this.fxID = fxID;
	}
}
