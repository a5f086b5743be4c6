using System;
using System.Collections.Generic;
using System.Reflection;
using JsonFx.Json;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Starts a match and keeps its frames, the instructions its view plays.
/// </summary>
public class MatchManager
{
	private static MatchManager _instance = new MatchManager();
	public static MatchManager instance
	{
		get { return _instance; }
	}

	public DotaMatch match;
	public List<FrameData> frameData = new List<FrameData>();

	public float deltaTime
	{
		get { return Time.deltaTime; }
	}

	/// <summary>
	/// Keeps data as the next frame and gives its index, from 1.
	/// </summary>
	public int PushFrameData(FrameData data)
	{
		frameData.Add(data);
		return frameData.Count;
	}

	public void AddMatchObject(MatchObject mo)
	{
		mo.transform.parent = match.transform;
	}

	/// <summary>
	/// Starts a match of my heroes (team 0, on the left) against the opponent's (team 1), run frame
	/// by frame until one side is dead; a falling opponent drops rewards.
	/// </summary>
	public DotaMatch StartMatch(List<HeroDynamicData> mine, List<HeroDynamicData> opp)
	{
		Facade.Instance.RegisterProxy(new DotaProxy());
		Hero.allHeros.Clear();
		frameData.Clear();
		ItemRewardDroper.RemoveAll();
		if (match != null)
		{
			UnityEngine.Object.Destroy(match.gameObject);
		}
		match = new GameObject("Match").AddComponent<DotaMatch>();
		List<HeroDynamicData>[] teams = { mine, opp };
		for (int team = 0; team < 2; team++)
		{
			for (int i = 0; i < teams[team].Count; i++)
			{
				HeroDynamicData data = teams[team][i];
				Hero hero = new GameObject("hero" + data.tplID).AddComponent<Hero>();
				hero.transform.parent = match.transform;
				hero.teamID = team;
				hero.dynamicData = data;
				hero.health = data.health;
				hero.matchObject.position = new Vector3((team * 2 - 1) * (i + 2), 0, 0);
				((HeroAction)hero.gameObject.AddComponent(Type.GetType(data.action))).layout = new ActionLayout(data.layout);
				_AddEffects(hero);
				Hero.allHeros.Add(hero);
				if (team == 1)
				{
					hero.die += () => match.Drop(hero);
				}
			}
		}
		return match;
	}

	/// <summary>
	/// Puts the effects of the hero's data on it, with the hero as actor; an action that a field
	/// names is added to the hero with the hero's layout.
	/// </summary>
	private void _AddEffects(Hero hero)
	{
		foreach (Dictionary<string, object> data in hero.dynamicData.effects)
		{
			Type type = Type.GetType((string)data["type"]);
			if (type == null)
			{
				Log.Error("No effect class " + data["type"]);
				continue;
			}
			object effect = typeof(Hero).GetMethod("AddEffect").MakeGenericMethod(type).Invoke(hero, null);
			foreach (FieldInfo field in type.GetFields())
			{
				object value;
				if (field.FieldType == typeof(Hero))
				{
					value = hero;
				}
				else if (!data.TryGetValue(field.Name, out value))
				{
					continue;
				}
				else if (typeof(Component).IsAssignableFrom(field.FieldType))
				{
					HeroAction action = (HeroAction)hero.gameObject.AddComponent(Type.GetType((string)value));
					action.layout = new ActionLayout(hero.dynamicData.layout);
					value = action;
				}
				else
				{
					value = JsonReader.Deserialize(JsonWriter.Serialize(value), 0, field.FieldType);
				}
				field.SetValue(effect, value);
			}
		}
	}
}
