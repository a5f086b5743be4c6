using System.Collections.Generic;
using Basic.Managers;
using UnityEngine;

/// <summary>
/// Shows the text of key on the label of its object, in the current language.
/// </summary>
public class JZLocalize : MonoBehaviour
{
	private static List<JZLocalize> _enabled = new List<JZLocalize>();

	public string key;

	void OnEnable()
	{
		_enabled.Add(this);
		_Apply();
	}

	void OnDisable()
	{
		_enabled.Remove(this);
	}

	/// <summary>
	/// Re-applies the text table to the labels on screen.
	/// </summary>
	public static void Refresh()
	{
		foreach (JZLocalize localize in _enabled.ToArray())
		{
			localize._Apply();
		}
	}

	private void _Apply()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(key))
		{
			label.text = OTManager.Get(key);
		}
	}
}
