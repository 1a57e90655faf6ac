using UnityEngine;

/// <summary>
/// Receives Run and Death from Hit_Body and Hit_Head. A death is counted on the next Update, after
/// the hit has decided on a replacement from the kills before this one.
/// </summary>
public class AnimalController : MonoBehaviour {
	
	bool mDead = false;
	
	// Update is called once per frame
	void Update () {
		
		if ( mDead )
		{
			GameObject.FindGameObjectWithTag("CounterLabel").GetComponent<DeerCount>().UpdateAnimalCount();
			Destroy(gameObject);
		}
	}
	
	public void Run()
	{
		GetComponent<Animation>().Play("run");
	}
	
	public void Death()
	{
		GetComponent<Animation>().Play("death");
		mDead = true;
	}
}
