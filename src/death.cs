using UnityEngine;

/// <summary>
/// Shows the death screen and freezes the game until the player presses the retry button.
/// </summary>
public class death : MonoBehaviour {
	//class from Guimanager
	public Guimanager gui;
	// needle binegui
	public GameObject needle;
	// class scoremanager
	private scoremanager score;
	// textures
	public Texture muerte;
	public Texture btnn;
	public Texture btnw;
	//bool
	public bool dying;
	private Rect menucompletorect;
	private Rect btnrect;
	public bool mousedown;
	public rendermenu stopsound;

	void Start () {
		//find class
		score = GameObject.Find("$GlobalScoreManager").GetComponent<scoremanager>();
		//canva adapatiation to resolition
		menucompletorect = new Rect(Screen.width/4,Screen.height/4,Screen.width/2,Screen.height/2);
		btnrect = new Rect(Screen.width/2.75f,Screen.height/1.75f,Screen.width/4,Screen.height/4);
	}

	/// <summary>
	/// Death fires both when life reaches zero and when the player touches this trigger.
	/// </summary>
	void Update () {
		// when the player has no life left enable the real death
		if(score.life <= 0 && dying == false){
		
			dying = true;
			// Once a death; retry sets life back to 1.
			AddsManager.showAdd ();
		}

		// track the mouse button.
		if(Input.GetMouseButtonDown(0))mousedown=true;
		if(Input.GetMouseButtonUp(0))mousedown=false;

	}
	void OnTriggerEnter (Collider col) {

		if(col.tag == "Player"){
			dying = true;
			AddsManager.showAdd ();
		}
	}
	// death screen that stops the player until restart
	void OnGUI(){
		// if stopsound is null find the object
if(stopsound == null){
			stopsound = GameObject.Find("$upgradeMenu").GetComponent<rendermenu>();
		}
		if(dying == true){
			if(gui == null){
				gui = GameObject.Find("$GUIMANAGER").GetComponent<Guimanager>();
			}

			if(needle == null){
				needle = GameObject.Find("needle");
			}


				// dead means restart death player didnt move and values set on 0.
			
				gui.mousedown = false;
				gui.died();
				// Disabling Guimanager stops its Update and OnGUI, so its pause menu cannot
				// unpause during death.
				gui.enabled=false;
				needle.SetActive(false);
			    GUI.DrawTexture(menucompletorect,muerte);
				GUI.DrawTexture(btnrect,btnn);
			stopsound.dead = true;
			// Set every GUI pass while dying, which overrides any other timeScale change.
			Time.timeScale = 0;
			if(btnrect.Contains(Event.current.mousePosition)){
				GUI.DrawTexture(btnrect,btnw);
			}
			if(mousedown ==true && btnrect.Contains(Event.current.mousePosition)){
				needle.SetActive(true);
				gui.enabled=true;
				// restart sets life back to 1, otherwise Update would set dying again on the next
				// frame.
				gui.restart();
				Time.timeScale = 1;
				dying =false;
				}
		
		}
		}

}
