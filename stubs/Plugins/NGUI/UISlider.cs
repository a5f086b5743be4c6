// Stand-in for NGUI's UISlider: a progress bar with the widget that shows its fill.
public class UISlider : UIProgressBar
{
    public UIWidget foregroundWidget;
}
