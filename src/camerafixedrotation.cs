using UnityEngine;

/// <summary>
/// Keeps the camera at a fixed offset from the target without copying its rotation.
/// </summary>
public class camerafixedrotation : MonoBehaviour {

	public Vector3 distance; //Distance between our object and our camera
	public Transform target;  // Our player
	void Start () {

	}
	void Update () {
	
		// Inmitate player position
	transform.position = new Vector3(target.position.x - distance.x, target.position.y - distance.y, target.position.z - distance.z);


	}
}
