using UnityEngine;

/// <summary>
/// The armor bar of the hero HUD: the magic and the physical pool, each drawn as its part of the
/// largest armor.
/// </summary>
public class ArmorBar : MonoBehaviour
{
	public UIWidget magicBar;
	public UIWidget phyBar;
	public Hero hero;
	public int _maxArmor;
	public int _curMagicArmor;
	public int _curPhyArmor;

	public void Refresh(int value, bool b, bool isMagic)
	{
		if (isMagic)
		{
			_curMagicArmor = value;
		}
		else
		{
			_curPhyArmor = value;
		}
	}

	/// <summary>
	/// Takes the bar away, back to the pool.
	/// </summary>
	public void OnDestroy()
	{
		_maxArmor = _curMagicArmor = _curPhyArmor = 0;
		Pool.Recycle(gameObject);
	}

	void Update()
	{
		magicBar.width = _maxArmor > 0 ? _curMagicArmor * 100 / _maxArmor : 0;
		phyBar.width = _maxArmor > 0 ? _curPhyArmor * 100 / _maxArmor : 0;
	}
}
