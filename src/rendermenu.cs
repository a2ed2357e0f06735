using UnityEngine;

public class rendermenu : MonoBehaviour {
	public bool render;
	public bool rendergui;
	public bool restart;
	public bool start;
	public float time;
	public bool dead;
	public bool rendermenupause;
	public bool carsound=true;
	public bool generalsound=true;
	public bool checkgenralsound=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The HUD (Guimanager) reads rendergui; choosing a level sets render.
		rendergui = render;
		// Read before the freeze below, so it holds the scale from before this frame.
		time = Time.timeScale;
		if (start == false){
			// Keeps the game frozen until start is set.
			Time.timeScale=0;
		}
		if (dead || start==false){  
			carsound=false;
		}
		else if (start==true){
		carsound=generalsound;
		}
	}
}
