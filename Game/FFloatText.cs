/// <summary>
/// A number or a language text floating over the hero.
/// </summary>
public class FFloatText : FrameData
{
	public Hero hero;
	public FloatTextType type;
	public int value;
	public string textKey;

	public FFloatText(Hero hero, FloatTextType type, int value)
	{
		this.hero = hero;
		this.type = type;
		this.value = value;
	}

	public FFloatText(Hero hero, FloatTextType type, string textKey)
	{
		this.hero = hero;
		this.type = type;
		this.textKey = textKey;
	}
}
