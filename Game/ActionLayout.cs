/*
 * Splits the text once in the constructor into trimmed keys and values. Every typed getter reads
 * through GetString, so a missing key becomes "0" or "0,0,0" before parsing, and GetBool is true
 * only for exactly "true".
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Settings of an action, read from "key=value;key=value"; a vector is "x,y,z", a missing key 0.
/// </summary>
public class ActionLayout
{
	private Dictionary<string, string> _values = new Dictionary<string, string>();

	public ActionLayout(string text)
	{
		foreach (string pair in (text ?? "").Split(';'))
		{
			string[] parts = pair.Split('=');
			// A piece with no '=' or with more than one is skipped, and a repeated key keeps its
			// last value.
			if (parts.Length == 2)
			{
				_values[parts[0].Trim()] = parts[1].Trim();
			}
		}
	}

	public string GetString(string key)
	{
		string value;
		return _values.TryGetValue(key, out value) ? value : null;
	}

	public float GetFloat(string key)
	{
		return _Parse(GetString(key) ?? "0");
	}

	public int GetInt(string key)
	{
		// The float is cut toward zero, so "2.9" gives 2 and "-2.9" gives -2.
		return (int)GetFloat(key);
	}

	public int GetEnum(string key)
	{
		return GetInt(key);
	}

	public bool GetBool(string key)
	{
		return GetString(key) == "true";
	}

	public Vector3 GetVector3(string key)
	{
		// The value needs at least three comma-separated numbers, and any after the third are
		// ignored.
		string[] parts = (GetString(key) ?? "0,0,0").Split(',');
		return new Vector3(_Parse(parts[0]), _Parse(parts[1]), _Parse(parts[2]));
	}

	private static float _Parse(string text)
	{
		// The invariant culture makes "1.5" read as 1.5 whatever the device's locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
