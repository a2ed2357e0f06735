using UnityEngine;

/// <summary>
/// Trigger zone that turns the flip check on or off as the player passes, so stunt areas do not
/// count as crashes.
/// </summary>
public class deactivatedeathonrotation : MonoBehaviour {
	// player
	public GameObject Player;
	// true or false to set the script off
	public bool deactivate;
	void Start () {
	}
	void Update () {
	}

	// when the player enters, the death on rotation script is switched off or on
	void OnTriggerEnter (Collider col){
		if(col.tag== "Player"){

			if(deactivate == true){
			// set off
			Player.GetComponentInChildren<deatonrotation>().enabled=false;
			}
			if(deactivate == false){
			// set on
				Player.GetComponentInChildren<deatonrotation>().enabled=true;
			}
				
		}
	}
}
