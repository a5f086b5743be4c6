/*
 * Maps a hero star level to a stone count loaded from the heroToStoneTplItems template table. Init
 * must run first because it builds the dictionary from that table. Before Init,
 * GetStoneNumByStarLevel finds nothing and returns -1, as it does for any star level missing from
 * the table.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroToStoneManager
{
    private Dictionary<int, int> _heroToStoneDic = new Dictionary<int, int>();
	public HeroToStoneManager()
	{
	}
	
	private static HeroToStoneManager instance = new HeroToStoneManager();
	
	public void Init()
	{
        _heroToStoneDic = new Dictionary<int, int>();
        for (int i = 0; i < TPLManager.instance.heroToStoneTplItems.Length; i++)
        {
            // Dictionary.Add throws if two template rows share a star value.
            _heroToStoneDic.Add(TPLManager.instance.heroToStoneTplItems[i].star, TPLManager.instance.heroToStoneTplItems[i].stone);
        }
	}

    public int GetStoneNumByStarLevel(int starLevel)
    {
        if (_heroToStoneDic.ContainsKey(starLevel))
        {
            return _heroToStoneDic[starLevel];
        }

        return -1;
    }

	public static HeroToStoneManager Instance
	{
		get
		{
			// instance is created when the class loads, so this branch only builds a new one if
			// the field has been set to null.
			if (instance == null)
			{
				instance = new HeroToStoneManager();				
			}
			
			return instance;
		}
	}
}
