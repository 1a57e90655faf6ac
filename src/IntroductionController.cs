/*
 * Sets up the opening briefing for the current level by choosing a label text, a skin texture, a
 * looping audio clip and which of two animal objects to keep. Start maps the level name to one
 * setup method, and each setup method writes the label and texture. It then calls a shared helper
 * that starts the clip and destroys the other animal; for headshot variants the helper also sets
 * the headshot flag on that animal's Hit_Body. The serialized arrays must hold at least three
 * clips and three textures and two animals, since those indices are read directly.
 */
using UnityEngine;

public class IntroductionController : MonoBehaviour {
	
	public GameObject audioObj;
	public AudioClip[] audio;
	public GameObject[] animals;
	public GameObject animalBody;
	public GameObject otherBody;
	public GameObject animalSkin;
	public GameObject otherSkin;
	public Texture[] animalTex;
	public Texture[] otherTex;
	
	// Use this for initialization
	void Start () {
		
		// The case depends on the level's place in a cycle of 12. Runs of four share a variant: 1
		// to 4 use the first texture, 5 to 8 the second and 9 to 12 the third. Within a run, the
		// first and third levels are plain and the second and fourth are headshot-only. For
		// example, "Level 30" gives 30 mod 12 = 6, which is second run, second place, so
		// otherAnimal2Headshot. Every branch calls an otherAnimal method, and names outside the
		// list do nothing.
		string lLevelName = MadLevelManager.MadLevel.currentLevelName;
		
		switch(lLevelName)
		{
		case "Level 1":
		case "Level 13":
		case "Level 25":
		case "Level 37":
		case "Level 49":
			otherAnimal1();
			break;
			
		case "Level 5":
		case "Level 17":
		case "Level 29":
		case "Level 41":
		case "Level 53":
			otherAnimal2();
			break;
			
		case "Level 9":
		case "Level 21":
		case "Level 33":
		case "Level 45":
		case "Level 57":
			otherAnimal3();
			break;
			
		case "Level 2":
		case "Level 14":
		case "Level 26":
		case "Level 38":
		case "Level 50":
			otherAnimal1Headshot();
			break;
			
		case "Level 6":
		case "Level 18":
		case "Level 30":
		case "Level 42":
		case "Level 54":
			otherAnimal2Headshot();
			break;
			
		case "Level 10":
		case "Level 22":
		case "Level 34":
		case "Level 46":
		case "Level 58":
			otherAnimal3Headshot();
			break;
			
		case "Level 3":
		case "Level 15":
		case "Level 27":
		case "Level 39":
		case "Level 51":
			otherAnimal1();
			break;
			
		case "Level 7":
		case "Level 19":
		case "Level 31":
		case "Level 43":
		case "Level 55":
			otherAnimal2();
			break;
			
		case "Level 11":
		case "Level 23":
		case "Level 35":
		case "Level 47":
		case "Level 59":
			otherAnimal3();
			break;
			
		case "Level 4":
		case "Level 16":
		case "Level 28":
		case "Level 40":
		case "Level 52":
			otherAnimal1Headshot();
			break;
			
		case "Level 8":
		case "Level 20":
		case "Level 32":
		case "Level 44":
		case "Level 56":
			otherAnimal2Headshot();
			break;
			
		case "Level 12":
		case "Level 24":
		case "Level 36":
		case "Level 48":
		case "Level 60":
			otherAnimal3Headshot();
			break;
		}
	}
	
	/// <summary>
	/// Writes the briefing text, applies animalTex[0] to animalSkin and hands off to commonAnimal.
	/// Animal2 and Animal3 differ only in text and texture index.
	/// </summary>
	public void Animal1()
	{
		GetComponent<UILabel>().text = "Kill the stags\n2 Body shots / 1 Head shot to kill";
		animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[0];
		commonAnimal();
	}
	
	public void Animal2()
	{
		GetComponent<UILabel>().text = "Kill the white stags\n2 Body shots / 1 Head shot to kill";
		animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[1];
		commonAnimal();
	}
	
	public void Animal3()
	{
		GetComponent<UILabel>().text = "Kill the spotted stags\n2 Body shots / 1 Head shot to kill";
		animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[2];
		commonAnimal();
	}
	
	/// <summary>
	/// Follows the same pattern with headshot-only text and ends in commonAnimalHeadshot.
	/// </summary>
	public void Animal1Headshot()
	{
		GetComponent<UILabel>().text = "Kill the stags only with a headshot\n1 Head shot to kill";
		animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[0];
		commonAnimalHeadshot();
	}
	
	public void Animal2Headshot()
	{
		GetComponent<UILabel>().text = "Kill the white stags only with a headshot\n1 Head shot to kill";
		animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[1];
		commonAnimalHeadshot();
	}
	
	public void Animal3Headshot()
	{
		GetComponent<UILabel>().text = "Kill the spotted stags only with a headshot\n1 Head shot to kill";
		animalSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = animalTex[2];
		commonAnimalHeadshot();
	}
	
	/// <summary>
	/// Destroying animals[1] leaves animals[0] as the animal that stays. The clip is assigned
	/// before Play so the chosen clip is the one that starts, and loop is set afterwards.
	/// </summary>
	public void commonAnimal()
	{
		audioObj.GetComponent<AudioSource>().clip = audio[0];
		audioObj.GetComponent<AudioSource>().Play();
		audioObj.GetComponent<AudioSource>().loop = true;
		
		Destroy(animals[1]);
	}
	
	public void commonAnimalHeadshot()
	{
		audioObj.GetComponent<AudioSource>().clip = audio[1];
		audioObj.GetComponent<AudioSource>().Play();
		audioObj.GetComponent<AudioSource>().loop = true;
		
		Destroy(animals[1]);
		// This runs after the Destroy call, which Unity defers to the end of the frame; animalBody
		// must carry a Hit_Body component.
		animalBody.GetComponent<Hit_Body>().headshot = true;
	}
	
	/// <summary>
	/// Mirrors Animal1 for the other creature: it sets the text, puts otherTex[0] on otherSkin,
	/// then calls commonOtherAnimal.
	/// </summary>
	public void otherAnimal1()
	{
		GetComponent<UILabel>().text = "A gorilla had entered into the area\nKill it with 4 Body shots / 2 Head shot to kill";
		otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[0];
		commonOtherAnimal();
	}
	
	public void otherAnimal2()
	{
		GetComponent<UILabel>().text = "A mountain gorilla had entered into the area\nKill it with 4 Body shots / 2 Head shot to kill";
		otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[1];
		commonOtherAnimal();
	}
	
	public void otherAnimal3()
	{
		GetComponent<UILabel>().text = "A congo gorilla had entered into the area\nKill it with 4 Body shots / 2 Head shot to kill";
		otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[2];
		commonOtherAnimal();
	}
	
	public void otherAnimal1Headshot()
	{
		GetComponent<UILabel>().text = "A gorilla had entered into the area\nKill only with a headshot (2 Head shot to kill)";
		otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[0];
		commonOtherAnimalHeadshot();
	}
	
	public void otherAnimal2Headshot()
	{
		GetComponent<UILabel>().text = "A mountain gorilla had entered into the area\nKill only with a headshot (2 Head shot to kill)";
		otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[1];
		commonOtherAnimalHeadshot();
	}
	
	public void otherAnimal3Headshot()
	{
		GetComponent<UILabel>().text = "A congo gorilla had entered into the area\nKill only with a headshot (2 Head shot to kill)";
		otherSkin.GetComponent<SkinnedMeshRenderer>().material.mainTexture = otherTex[2];
		commonOtherAnimalHeadshot();
	}
	
	/// <summary>
	/// Removes animals[0], the inverse of commonAnimal, so only one of animals[0] and animals[1]
	/// survives a setup.
	/// </summary>
	public void commonOtherAnimal()
	{
		audioObj.GetComponent<AudioSource>().clip = audio[2];
		audioObj.GetComponent<AudioSource>().Play();
		audioObj.GetComponent<AudioSource>().loop = true;
		
		Destroy(animals[0]);
	}
	
	public void commonOtherAnimalHeadshot()
	{
		// Uses audio[2] just like the plain variant; only the headshot flag on otherBody's
		// Hit_Body differs.
		audioObj.GetComponent<AudioSource>().clip = audio[2];
		audioObj.GetComponent<AudioSource>().Play();
		audioObj.GetComponent<AudioSource>().loop = true;
		
		Destroy(animals[0]);
		otherBody.GetComponent<Hit_Body>().headshot = true;
	}
}
