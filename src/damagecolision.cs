using UnityEngine;

/// <summary>
/// Every collision of this object removes a fixed amount of life, clamped at zero.
/// </summary>
public class damagecolision : MonoBehaviour {
	// Script scoremanager here
	public scoremanager score;
	// Damage we receive
	public float damage;
	void Start () {
		// We have found this file.
		score = GameObject.Find("$GlobalScoreManager").GetComponent<scoremanager>();
	}
	void Update () {
	
	}
	// on collision intro this code
	void OnCollisionEnter (Collision col){
		//reduce the life by the amount of damage
		score.life -= damage;
		// if je life is less than 0 is zero
		if(score.life<0){
			score.life = 0;
		}
	}
}
