using UnityEngine;

/// <summary>
/// Knocks the target along an arc of height to a point at speed (at the attacker's pace); it can
/// be knocked again once it has landed and the attacker's dash (its Cast) is over. The other numbers
/// are for the view.
/// </summary>
public class Ballistic : MatchBehavior
{
	private HeroAction _action;
	private Hero _target;
	private Vector3 _from;
	private Vector3 _to;
	private float _height;
	private float _time;
	private float _totalTime;

	public void Init(HeroAction action)
	{
		_action = action;
	}

	public void Shoot(Hero target, Vector3 to, float speed, float height, params object[] view)
	{
		_target = target;
		_from = target.position;
		_to = to;
		_height = height;
		_totalTime = Vector3.Distance(_from, to) / speed;
	}

	void Update()
	{
		_time += MatchManager.instance.deltaTime * _action.mHero.animationTimeScale;
		float t = _totalTime > 0 ? _time / _totalTime : 1;
		Vector3 position = Vector3.Lerp(_from, _to, t);
		position.y += Mathf.Sin(Mathf.Clamp01(t) * Mathf.PI) * _height;
		_target.matchObject.position = position;
		if (t >= 1 && _action.mHero.state != HeroState.Cast)
		{
			_target.canMove = false;
			Destroy(this);
		}
	}
}
