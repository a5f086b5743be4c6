namespace NetProtocol
{
	/// <summary>
	/// Protocol codes of friends, bulletins and red points.
	/// </summary>
	public enum SocialContactsProtocols
	{
		FRIEND_LIST_UP = 18001,
		GET_BULLETIN_ARRAY_UP = 18002,
		SOCIAL_POINT_UP = 18003,
		GET_FRIEND_MESSAGE_NO_READ = 18004,
	}
}
