/// <summary>
/// The tutorials: a passed one is marked in the prefs.
/// </summary>
public static class GuideModule
{
    public static bool IsToturialPassed(ToturialType type)
    {
        return GamePrefs.GetInt("toturial_" + type) == 1;
    }
}
