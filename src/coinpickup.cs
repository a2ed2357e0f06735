using UnityEngine;

/// <summary>
/// Each coin adds one point and plays a shared pickup sound when the player touches it.
/// </summary>
public class coinpickup : MonoBehaviour {
	public scoremanager score;
	public AudioSource coinsound;

	void Start () {
		// We have found Script scoremanager
		score = GameObject.Find("$GlobalScoreManager").GetComponent<scoremanager>();
		// We have found the coinsound.
		coinsound = GameObject.Find("Coinpickupsound").GetComponent<AudioSource>();

	}
	void Update () {


	}

	void OnTriggerEnter (Collider col){
		// if the player enter the sphere
		if(col.tag == "Player"){
			// destroy the actual sphere
			Destroy(this.gameObject);
			// We have found the Score of the scoremanager and change it.
			score.Score++;
			// We have found the sound and we play.
			coinsound.Play();
		}
	}
}
