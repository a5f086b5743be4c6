/*
 * A Unity asset holding achievement rows, which TaskManager.GetTaskEntity searches by id.
 */
using UnityEngine;

//成就表
[System.Serializable]
public class Tasklist
{
	public int id;
	public int award_exp;
}

public class TaskTpl : ScriptableObject
{
	public Tasklist[] tpls;
}
