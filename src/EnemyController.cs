using UnityEngine;

/// <summary>
/// Holds only the mLocations reference and has no behaviour of its own.
/// </summary>
public class EnemyController : MonoBehaviour {
	
	public GameObject mLocations;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
