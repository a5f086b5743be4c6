/// <summary>
/// The player's mails: the context of the event "UPDATE_MAILS" of their changes.
/// </summary>
public class MailManager
{
    private static MailManager _instance = new MailManager();
    public static MailManager instance
    {
        get { return _instance; }
    }
}
