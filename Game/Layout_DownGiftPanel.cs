using UnityEngine;

/// <summary>
/// The download gift window's view.
/// </summary>
public class Layout_DownGiftPanel : MonoBehaviour
{
    public UIButton _btnClose, _btnDownload;
    public UILabel message, txtProcess;
    public UIProgressBar progressBar;
    public UISprite _goldBoxClose, _goldBoxOpen;
}
