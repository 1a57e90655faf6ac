/*
 * Tracks how many animals the player has taken in the current level and shows it as "taken/needed"
 * on the UILabel of the same object. Start derives the target from the current level name and
 * resets the tally. Each call to UpdateAnimalCount adds one. Once the tally reaches the target, it
 * shows the LevelFinish object and records the level as completed with all three star flags in the
 * level profile.
 */
using UnityEngine;

public class DeerCount : MonoBehaviour {
	
	public int AnimalLeft;
	public int AnimalCount;
	public GameObject LevelFinish;
	// Use this for initialization
	void Start () {
		AnimalLeft = 0;
		// Levels come in runs of four that share one target, and the target rises by one per run.
		// For example, "Level 9" falls in the third run (9 to 12) and gets 3, so the label starts
		// at "0/3". A name outside "Level 1" to "Level 60" leaves AnimalCount at its current
		// value.
		string lLevelName = MadLevelManager.MadLevel.currentLevelName;
		switch(lLevelName)
		{
		case "Level 1":
		case "Level 2":
		case "Level 3":
		case "Level 4":
			AnimalCount = 1;
			break;
			
		case "Level 5":
		case "Level 6":
		case "Level 7":
		case "Level 8":
			AnimalCount = 2;
			break;
			
		case "Level 9":
		case "Level 10":
		case "Level 11":
		case "Level 12":
			AnimalCount = 3;
			break;
			
		case "Level 13":
		case "Level 14":
		case "Level 15":
		case "Level 16":
			AnimalCount = 4;
			break;
			
		case "Level 17":
		case "Level 18":
		case "Level 19":
		case "Level 20":
			AnimalCount = 5;
			break;
			
		case "Level 21":
		case "Level 22":
		case "Level 23":
		case "Level 24":
			AnimalCount = 6;
			break;
			
		case "Level 25":
		case "Level 26":
		case "Level 27":
		case "Level 28":
			AnimalCount = 7;
			break;
			
		case "Level 29":
		case "Level 30":
		case "Level 31":
		case "Level 32":
			AnimalCount = 8;
			break;
			
		case "Level 33":
		case "Level 34":
		case "Level 35":
		case "Level 36":
			AnimalCount = 9;
			break;
			
		case "Level 37":
		case "Level 38":
		case "Level 39":
		case "Level 40":
			AnimalCount = 10;
			break;
			
		case "Level 41":
		case "Level 42":
		case "Level 43":
		case "Level 44":
			AnimalCount = 11;
			break;
			
		case "Level 45":
		case "Level 46":
		case "Level 47":
		case "Level 48":
			AnimalCount = 12;
			break;
			
		case "Level 49":
		case "Level 50":
		case "Level 51":
		case "Level 52":
			AnimalCount = 13;
			break;
			
		case "Level 53":
		case "Level 54":
		case "Level 55":
		case "Level 56":
			AnimalCount = 14;
			break;
			
		case "Level 57":
		case "Level 58":
		case "Level 59":
		case "Level 60":
			AnimalCount = 15;
			break;
		}
		
		GetComponent<UILabel>().text = AnimalLeft.ToString() + "/" + AnimalCount.ToString();
	}
	
	public void UpdateAnimalCount()
	{
		AnimalLeft++;
		
		// The clamp keeps the label from showing more than the target, and every later call
		// repeats the finish steps. With AnimalCount at 0, the first call already completes the
		// level.
		if (AnimalLeft >= AnimalCount)
		{
			AnimalLeft = AnimalCount;
			LevelFinish.SetActive(true);
			MadLevelManager.MadLevelProfile.SetCompleted( MadLevelManager.MadLevel.currentLevelName, true);
			MadLevelManager.MadLevelProfile.SetLevelBoolean( MadLevelManager.MadLevel.currentLevelName, "star_1", true );
			MadLevelManager.MadLevelProfile.SetLevelBoolean( MadLevelManager.MadLevel.currentLevelName, "star_2", true );
			MadLevelManager.MadLevelProfile.SetLevelBoolean( MadLevelManager.MadLevel.currentLevelName, "star_3", true );
		}
		
		GetComponent<UILabel>().text = AnimalLeft.ToString() + "/" + AnimalCount.ToString();
	}
}
