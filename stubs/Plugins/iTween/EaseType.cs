// Stand-in for iTween's EaseType.
public enum EaseType
{
    easeInOutBack
}
