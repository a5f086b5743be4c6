using UnityEngine;

/// <summary>
/// An object of the match world: a hero or a projectile, moved by the components added to it.
/// </summary>
public class MatchObject : MatchBehavior
{
	public Vector3 position
	{
		get { return transform.position; }
		set { transform.position = value; }
	}

	public T AddComponent<T>() where T : Component
	{
		return gameObject.AddComponent<T>();
	}
}
