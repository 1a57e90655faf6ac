using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public Collider coll;
	
	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		
		// Overwrites any collider assigned in the Inspector with this object's own.
		coll = GetComponent<Collider>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			RaycastHit hit;
			
			// Only this collider is tested.
			if ( coll.Raycast (ray, out hit, float.PositiveInfinity ) )
			{
				Debug.Log(hit.collider.gameObject.name);
			}
		}
	}
}
