using System.Collections.Generic;
using PureMVC.Patterns;

/// <summary>
/// The heroes for the hero screens, by filter.
/// </summary>
public class HeroProxy : Proxy
{
    public new const string NAME = "HeroProxy";

    public enum FilterType
    {
        All,
    }

    public HeroProxy() : base(NAME) { }

    /// <summary>
    /// The heroes of the filter that the player can call.
    /// </summary>
    public List<HeroData> GetFilterCanCallHeroes(FilterType filter)
    {
        return HeroManager.instance.canCallHeroes;
    }
}
