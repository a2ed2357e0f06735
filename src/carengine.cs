/*
 * Mutes this object's audio source unless the rigidbody's z velocity exceeds 1.2 in either
 * direction, setting playing to match.
 */
using UnityEngine;

public class carengine : MonoBehaviour {
	public Rigidbody coche; 
	public float a;
	public bool playing;
	
	void Start () {
	
	}
	
	void Update () {
		a = coche.velocity.z;
		if(coche.velocity.z > 1.2f || coche.velocity.z < -1.2f){
			audio.mute = false;
			playing = true;
			print ("si");
		}
		else{
			playing = false;
			print ("no");
			audio.mute = true;
		}
	}
}
