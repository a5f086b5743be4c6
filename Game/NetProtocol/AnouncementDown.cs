namespace NetProtocol
{
	/// <summary>
	/// An inner notice with its picture.
	/// </summary>
	public class AnouncementDown
	{
		public string pic_url;
	}
}
