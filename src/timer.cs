using UnityEngine;

/// <summary>
/// Counts Seconds down by one for each second of game time and shows it in the UILabel on this
/// object. Stops at 0.
/// </summary>
public class timer : MonoBehaviour {
	
	public int Seconds;
	float mElapsed;
	
	// Update is called once per frame
	void Update () {
		
		mElapsed += Time.deltaTime;
		
		while ( mElapsed >= 1 && Seconds > 0 )
		{
			mElapsed -= 1;
			Seconds--;
		}
		
		GetComponent<UILabel>().text = Seconds.ToString();
	}
}
