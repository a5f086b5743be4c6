/// <summary>
/// Easing curves, as iTween's.
/// </summary>
public static class EaseUtil
{
    /// <summary>
    /// Goes a little past end, then settles on it, as value goes from 0 to 1.
    /// </summary>
    public static float easeOutBack(float start, float end, float value)
    {
        float s = 1.70158f;
        end -= start;
        value = value - 1;
        return end * (value * value * ((s + 1) * value + s) + 1) + start;
    }
}
