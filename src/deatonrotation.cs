using UnityEngine;

/// <summary>
/// Kills the player when the car's roll (z angle) lands in either band near 90 degrees, meaning it
/// is on its side.
/// </summary>
public class deatonrotation : MonoBehaviour {
	//Player instance
	private GameObject jeep;
	public Vector3 rot;
	//class death instance
	public death muerte;

	void Start () {
		jeep = GameObject.Find("jeepfinal");
		muerte = GameObject.Find("death").GetComponent<death>();
	}
	void Update () {
		// easy way to clalc stunting
		if(Input.GetKey("e") == false){
		//player
		if(jeep == null){
			jeep = GameObject.Find("jeepfinal");
			}
		//case death
		if(muerte == null){
			muerte = GameObject.Find("death").GetComponent<death>();
			}
		//rotation of the jeep
		rot = jeep.transform.rotation.eulerAngles;
		// if jeep is rotated between 300 and 285 we kill player
			if(rot.z <300 && rot.z >285){
					muerte.dying = true;
				}
		// if jeep is rotated between 100 and 65 we kill player
				if(rot.z <100 && rot.z >65){
					muerte.dying = true;
				}

			}
	}

}
