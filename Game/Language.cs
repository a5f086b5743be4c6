/// <summary>
/// The game's languages. The names are the language folders and bundles (LANGUAGE_ZH_CN), and the
/// values are the ids of LanguageTpl.
/// </summary>
public enum Language
{
	ZH_CN = 1,
	EN_US = 2,
	RU_RU = 3
}
