/*
 * Counts kills toward a per-level target for levels 5, 10, 25, 30, 45 and 50 and shows
 * "count/target" on this object's UILabel. Each DeerUpdate call adds one; on reaching the target
 * it shows LevelFinish and marks the level completed with all three stars.
 */
using UnityEngine;

public class DeerCountAnimal : MonoBehaviour {
	
	public int DeerLeft;
	public int mDeerCount;
	public GameObject LevelFinish;
	
	// Use this for initialization
	void Start () {
		
		// DeerLeft is not reset here, so the label starts from the field's current value. Other
		// level names keep mDeerCount unchanged, and at 0 the first DeerUpdate completes the
		// level.
		string lLevelName = MadLevelManager.MadLevel.currentLevelName;
		
		switch(lLevelName)
		{
		case "Level 5":
			mDeerCount = 5;
			break;
		case "Level 10":
			mDeerCount = 10;
			break;
		case "Level 25":
			mDeerCount = 15;
			break;
		case "Level 30":
			mDeerCount = 20;
			break;
		case "Level 45":
			mDeerCount = 25;
			break;
		case "Level 50":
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
