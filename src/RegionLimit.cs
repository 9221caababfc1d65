using UnityEngine;

public class RegionLimit : MonoBehaviour {

	private Vector3 Position;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		Position = transform.position;
		Debug.Log (Position.y);

		// Each frame the object is held within x -50..50, y 0..17, z 0..15.
		Position.x = Mathf.Clamp (Position.x,-50,50);
	    Position.y = Mathf.Clamp (Position.y,0,17);
		Position.z = Mathf.Clamp (Position.z,0,15);

		transform.position = Position;
	}
}
