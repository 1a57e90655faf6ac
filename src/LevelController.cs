using UnityEngine;

public class LevelController : MonoBehaviour {
	
	public GameObject mIntro;
	public Texture2D mBlank;
	public Texture2D mTexture;
	public GameObject mGun;
	
	// Use this for initialization
	void Start () {
		
		if ( !mIntro.activeSelf )
		{
			mIntro.SetActive(true);
		}
		
		// Freezes gameplay until Tab dismisses the briefing. The blank crosshair hides the aim
		// while paused.
		Time.timeScale = 0;
		mGun.GetComponent<Gun>().CrosshairImg = mBlank;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown(KeyCode.Escape))
			{
      			Application.LoadLevel("LevelScene");
			}
		
		if ( CFInput.GetKeyDown(KeyCode.I) )
		{
			Start();
		}
		
		// Tab only resumes while the briefing is open, so an extra press does nothing.
		if ( CFInput.GetKeyDown(KeyCode.Tab) && mIntro.activeSelf )
		{
			Time.timeScale = 1;
			mGun.GetComponent<Gun>().CrosshairImg = mTexture;
			
			mIntro.SetActive(false);
		}
	}
}
