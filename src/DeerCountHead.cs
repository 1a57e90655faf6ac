/*
 * Counts kills toward a per-level target and shows "count/target" on this object's UILabel. Start
 * picks the target from the current level name, and DeerUpdate adds one per call. On reaching the
 * target, DeerUpdate clamps the tally, shows LevelFinish and marks the level completed with all
 * three star flags. DeerLeft is not reset in Start, so the count begins from the field's current
 * value.
 */
using UnityEngine;

public class DeerCountHead : MonoBehaviour {
	
	public int DeerLeft;
	public int mDeerCount;
	public GameObject LevelFinish;
	
	// Use this for initialization
	void Start () {
		
		// Targets rise by one along the listed levels in order, from 5 for "Level 11" to 28 for
		// "Level 59". Levels in between such as 15, 35 and 55, and any name not listed, keep
		// mDeerCount unchanged.
		string lLevelName = MadLevelManager.MadLevel.currentLevelName;
		
		switch(lLevelName)
		{
		case "Level 11":
			mDeerCount = 5;
			break;
		case "Level 12":
			mDeerCount = 6;
			break;
		case "Level 13":
			mDeerCount = 7;
			break;
		case "Level 14":
			mDeerCount = 8;
			break;
		case "Level 16":
			mDeerCount = 9;
			break;
		case "Level 17":
			mDeerCount = 10;
			break;
		case "Level 18":
			mDeerCount = 11;
			break;
		case "Level 19":
			mDeerCount = 12;
			break;
		case "Level 31":
			mDeerCount = 13;
			break;
		case "Level 32":
			mDeerCount = 14;
			break;
		case "Level 33":
			mDeerCount = 15;
			break;
		case "Level 34":
			mDeerCount = 16;
			break;
		case "Level 36":
			mDeerCount = 17;
			break;
		case "Level 37":
			mDeerCount = 18;
			break;
		case "Level 38":
			mDeerCount = 19;
			break;
		case "Level 39":
			mDeerCount = 20;
			break;
		case "Level 51":
			mDeerCount = 21;
			break;
		case "Level 52":
			mDeerCount = 22;
			break;
		case "Level 53":
			mDeerCount = 23;
			break;
		case "Level 54":
			mDeerCount = 24;
			break;
		case "Level 56":
			mDeerCount = 25;
			break;
		case "Level 57":
			mDeerCount = 26;
			break;
		case "Level 58":
			mDeerCount = 27;
			break;
		case "Level 59":
			mDeerCount = 28;
			break;
		}
		
		GetComponent<UILabel>().text = DeerLeft.ToString() + "/" + mDeerCount.ToString();
	}
	
	public void DeerUpdate()
	{
		DeerLeft++;
		
		// Reaching the target clamps the tally and runs the finish steps, and each later call runs
		// them again.
		if (DeerLeft >= mDeerCount)
		{
			DeerLeft = mDeerCount;
			LevelFinish.SetActive(true);
			MadLevelManager.MadLevelProfile.SetCompleted( MadLevelManager.MadLevel.currentLevelName, true);
			MadLevelManager.MadLevelProfile.SetLevelBoolean( MadLevelManager.MadLevel.currentLevelName, "star_1", true );
			MadLevelManager.MadLevelProfile.SetLevelBoolean( MadLevelManager.MadLevel.currentLevelName, "star_2", true );
			MadLevelManager.MadLevelProfile.SetLevelBoolean( MadLevelManager.MadLevel.currentLevelName, "star_3", true );
		}
		
		GetComponent<UILabel>().text = DeerLeft.ToString() + "/" + mDeerCount.ToString();
	}
}
