/// <summary>
/// Days of the week, Sunday first, as the server counts them.
/// </summary>
public enum Week
{
	Sunday,
	Monday,
	Tuesday,
	Wednesday,
	Thursday,
	Friday,
	Saturday,
}
