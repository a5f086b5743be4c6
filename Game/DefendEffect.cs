/*
 * Base for effects that adjust an incoming health change; Change returns the adjusted delta.
 */
using UnityEngine;

public abstract class DefendEffect : HeroEffect{
	
	public abstract int Change(int deltaHealth,Hero attacker=null,bool isMagic=false);
}
