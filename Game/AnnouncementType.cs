/// <summary>
/// The kind of a notice entry (AnnouncementTplItem.type); the table gives its values.
/// </summary>
public enum AnnouncementType
{
}
