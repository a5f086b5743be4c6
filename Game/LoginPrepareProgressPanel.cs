/// <summary>
/// The progress bar of the login: connection and loading.
/// </summary>
public class LoginPrepareProgressPanel : Panel
{
    public static void Hide()
    {
        Panel panel = allPanels.Find(it => it is LoginPrepareProgressPanel);
        if (panel != null)
        {
            panel.ToClosePanel();
        }
    }
}
