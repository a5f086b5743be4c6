/// <summary>
/// The loading screen shown while the game loads.
/// </summary>
public class LoadingPanel : Panel
{
    public static void HideLoading()
    {
        Panel panel = allPanels.Find(it => it is LoadingPanel);
        if (panel != null)
        {
            panel.ToClosePanel();
        }
    }
}
