/*
 * Sets death.dying when any collider except those tagged coin or nodead enters this trigger.
 */
using UnityEngine;

public class deathfromabove : MonoBehaviour {
	public death gui;
	void Start () {
		
	}
	void Update () {
		//find class
		if(gui == null){
			gui = GameObject.Find("death").GetComponent<death>();
				}
	}
	void OnTriggerEnter (Collider col) {
		print (col.tag);
		if(col.tag != "coin" && col.tag != "nodead"){
			gui.dying = true;
		}
	}
}
