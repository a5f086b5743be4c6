using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the battle components. _Start runs at Start, after the adder has set the fields;
/// _Destroy runs once, when Destroy removes the component.
/// </summary>
public class MatchBehavior : MonoBehaviour
{
	private bool _isDestroyed;

	void Start()
	{
		_Start();
	}

	protected virtual void _Start()
	{
	}

	protected virtual void _Destroy()
	{
	}

	public List<T> GetComponents<T>()
	{
		return new List<T>(gameObject.GetComponents<T>());
	}

	public static new void Destroy(Object obj)
	{
		MatchBehavior behavior = obj as MatchBehavior;
		if (behavior != null && !behavior._isDestroyed)
		{
			behavior._isDestroyed = true;
			behavior._Destroy();
		}
		Object.Destroy(obj);
	}
}
