/*
 * Counts kills toward a per-level target for levels 15, 20, 35, 40, 55 and 60 and shows
 * "count/target" on this object's UILabel. Each DeerUpdate call adds one; on reaching the target
 * it shows LevelFinish and marks the level completed with all three stars.
 */
using UnityEngine;

public class DeerCountAnimalHead : MonoBehaviour {
	
	public int DeerLeft;
	public int mDeerCount;
	public GameObject LevelFinish;
	
	// Use this for initialization
	void Start () {
		
		
		// Targets step by 5, from 5 for "Level 15" to 30 for "Level 60". Any other name keeps
		// mDeerCount as set, and at 0 the first DeerUpdate already completes the level.
		string lLevelName = MadLevelManager.MadLevel.currentLevelName;
		
		switch(lLevelName)
		{
		case "Level 15":
			mDeerCount = 5;
			break;
		case "Level 20":
			mDeerCount = 10;
			break;
		case "Level 35":
			mDeerCount = 15;
			break;
		case "Level 40":
			mDeerCount = 20;
			break;
		case "Level 55":
			mDeerCount = 25;
			break;
		case "Level 60":
			mDeerCount = 30;
			break;
		}
		
		GetComponent<UILabel>().text = DeerLeft.ToString() + "/" + mDeerCount.ToString();
	}
	
	public void DeerUpdate()
	{
		DeerLeft++;
		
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
