/// <summary>
/// Shows the visual fx on hero at pos; isOrderFX ones go with the current order.
/// </summary>
public class FFX : FrameData
{
	public Hero hero;
	public string fx;
	public EffectPos pos;
	public bool isOrderFX;

	public FFX(Hero hero, string fx, EffectPos pos, bool isOrderFX)
	{
		this.hero = hero;
		this.fx = fx;
		this.pos = pos;
		this.isOrderFX = isOrderFX;
	}
}
