using UnityEngine;

public class scoremanager : MonoBehaviour {
	public float Score=0.0f;
	public int power=0;
	public int brake=0;
	public int handling=0;
	public float life=1.0f;
	// Use this for initialization
	void Awake () {
		// Keeps this object and its score values alive across scene loads.
		DontDestroyOnLoad(gameObject);
	
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
