using UnityEngine;

public class dontdestroy : MonoBehaviour {
	
	/// <summary>
	/// Keeps this object alive across scene loads, so a copy in the new scene becomes a duplicate.
	/// </summary>
	void Awake () {
		// this means that when a new scene is loaded this instance will stay alive.
		DontDestroyOnLoad(this);
	
	}
	void Start () {

	}
	void Update () {

	}
}
