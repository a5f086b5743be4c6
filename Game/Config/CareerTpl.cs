/*
 * Career rows kept as a List in a Unity asset, each with id, career_id, career_name and an int
 * list named canStudySkills.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Config
{
	[System.Serializable]
    public class CareerList
	{
		public int id;
		public int career_id;
		public string career_name;
		public List<int> canStudySkills;
	}
	
	public class CareerTpl : ScriptableObject
	{
		public List<CareerList> Tpls;
    }
}
