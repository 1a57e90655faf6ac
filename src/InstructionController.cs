using UnityEngine;

public class InstructionController : MonoBehaviour {
	
	public GameObject mUI;
	
	// Update is called once per frame
	void Update () {
	
		if ( Input.GetMouseButtonDown(0) )
		{
			// Destroys this object rather than hiding it, so it cannot be shown again in this
			// scene.
			Destroy(gameObject);
		}
	}
}
