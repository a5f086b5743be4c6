using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flies its projectile at speed to a point, or to the target (followed when tracking); on arrival
/// the target takes percent of the action's hit and the projectile goes.
/// </summary>
public class Liner : MatchBehavior
{
	private HeroAction _action;
	private Hero _target;
	private Vector3 _point;
	private bool _isTrack;
	private float _speed;
	private int _percent;

	public void Init(HeroAction action)
	{
		_action = action;
	}

	public void MoveTo(Hero target, Vector3 point, float speed, int percent)
	{
		_target = target;
		_point = point;
		_speed = speed;
		_percent = percent;
	}

	public void MoveTo(Hero target, bool isTrack, float speed, int percent)
	{
		MoveTo(target, target.position, speed, percent);
		_isTrack = isTrack;
	}

	void Update()
	{
		MatchObject mo = GetComponent<MatchObject>();
		if (_isTrack)
		{
			_point = _target.position;
		}
		Vector3 way = _point - mo.position;
		float step = _speed * MatchManager.instance.deltaTime;
		if (way.magnitude > step)
		{
			mo.position += way * (step / way.magnitude);
			return;
		}
		mo.position = _point;
		MatchManager.instance.match.PushEffects(_action, new List<Hero> { _target }, _percent, _action.mHero.randomIndex);
		Destroy(gameObject);
	}
}
