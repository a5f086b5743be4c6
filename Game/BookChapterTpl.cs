using System.Collections.Generic;
using UnityEngine;

//章节表
[System.Serializable]
public class BookChapterTplItem
{
	/// <summary>
	/// A fight of the chapter and how many times a day it can be fought.
	/// </summary>
	[System.Serializable]
	public class Turn
	{
		public int id, maxTimes;
	}

	public int id;
	public DotaType type;
	public int activityType;
	public List<Week> openDay;
	public Turn[] turns;
}

public class BookChapterTpl : ScriptableObject
{
	public BookChapterTplItem[] tpls;
}
