// Stand-in for Mad Level Manager (an asset-store package): the name of the level loaded, and the
// player's level profile, kept in memory.
using System.Collections.Generic;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public static string currentLevelName;
	}
	
	public static class MadLevelProfile
	{
		static readonly HashSet<string> completed = new HashSet<string>();
		static readonly HashSet<string> booleans = new HashSet<string>();
		
		public static void SetCompleted(string levelName, bool completed)
		{
			Set(MadLevelProfile.completed, levelName, completed);
		}
		
		public static bool IsCompleted(string levelName)
		{
			return completed.Contains(levelName);
		}
		
		public static void SetLevelBoolean(string levelName, string property, bool val)
		{
			Set(booleans, levelName + "\n" + property, val);
		}
		
		public static bool GetLevelBoolean(string levelName, string property)
		{
			return booleans.Contains(levelName + "\n" + property);
		}
		
		static void Set(HashSet<string> set, string key, bool val)
		{
			if (val)
			{
				set.Add(key);
			}
			else
			{
				set.Remove(key);
			}
		}
	}
}
