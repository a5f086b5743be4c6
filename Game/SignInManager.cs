/// <summary>
/// The monthly sign-in: whether the player can sign in now.
/// </summary>
public class SignInManager
{
    private static SignInManager _instance = new SignInManager();
    public static SignInManager instance
    {
        get { return _instance; }
    }

    public bool isOperate;
}
