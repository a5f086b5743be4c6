/// <summary>
/// Changes a property of the hero by value for lifeTime; a one-turn change ends with the order.
/// </summary>
public class HeroPropertyEffect : HeroEffect
{
	public float lifeTime;
	public HeroProperty property;
	public int value;
	public bool isOneTurn;
	public Hero actor;

	public bool isDestroyWhenHeroDie
	{
		set { _isDestroyWhenHeroDie = value; }
	}

	protected override void _Start()
	{
		base._Start();
		_isDestroyWhenOrderOver = isOneTurn;
		_Add(value);
		if (lifeTime > 0)
		{
			WaitForSuperAction.Do(this, lifeTime, () => Destroy(this));
		}
	}

	protected override void _Destroy()
	{
		_Add(-value);
		base._Destroy();
	}

	private void _Add(int amount)
	{
		switch (property)
		{
		case HeroProperty.AttackSpeed:
			mHero.attackSpeed += amount;
			break;
		}
	}
}
