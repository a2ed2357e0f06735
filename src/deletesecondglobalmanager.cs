using UnityEngine;

/// <summary>
/// Keeps the first "manager" object found each frame and destroys the others, so the persistent
/// manager is not duplicated on scene reload.
/// </summary>
public class deletesecondglobalmanager : MonoBehaviour {
	public GameObject[] global;
	void Start () {

	}
	void Update () {
		// tag what is in find objects
		global = GameObject.FindGameObjectsWithTag("manager");
		// keep only one manager
		if(global.Length > 1){

			print ("delete global");
			for(int i = 1; i < global.Length; i++){
				// destro more than one instance of self
				Destroy(global[i]);
			}
		}

	}
}
