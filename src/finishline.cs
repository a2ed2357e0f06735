/*
 * Shows the end-of-level panel once the player's collider enters this trigger. OnTriggerEnter sets
 * wining, and OnGUI then pauses time, hides the HUD through Guimanager, rates the elapsed time
 * with three stars and draws it as digits. A click on the continue button loads the scene index in
 * level, adds 20 to the score and resumes time. On the final level a single full panel is shown
 * instead, and clicking it hands control to the main menu object. Update re-finds any reference
 * that reads as null, looking objects up by scene name.
 */
using UnityEngine;

public class finishline : MonoBehaviour 
{

	// Use this for initialization

	public Rigidbody player;
	public int level;

	public bool wining;
	/// <summary>
	/// Layout is built once from the screen size at start. Screen.width and Screen.height are ints,
	/// so most terms round down; at 800x600, rects[0] is (200,150,400,300).
	/// </summary>
	void Start () 
	{
		upgrademenu = GameObject.Find("$upgradeMenu").GetComponent<rendermenu>();
		player = GameObject.Find("jeepfinal").rigidbody;
		exit = GameObject.Find("$mainMenu").GetComponent<mainmenubg>();
		rects = new Rect[13];
	
		// rects[0] is the centered half-screen panel that every other rect is offset from.
		rects[0] = new Rect(Screen.width/2-Screen.width/4,Screen.height/2-Screen.height/4, Screen.width/2, Screen.height/2);
		rects[1] = new Rect(Screen.width/2-Screen.width/4+Screen.width/9,Screen.height/2-Screen.height/4+Screen.height/12, Screen.width/6, Screen.height/12);
		rects[2] = new Rect(Screen.width/2-Screen.width/4+Screen.width/6,Screen.height/2-Screen.height/4+Screen.height/4.5f, Screen.width/6, Screen.height/5);
	
		rects[3] = new Rect(Screen.width/2-Screen.width/4+Screen.width/9,Screen.height/2-Screen.height/4+Screen.height/12, Screen.width/6, Screen.height/12);
		rects[4] = new Rect(Screen.width/2-Screen.width/4+Screen.width/9+Screen.width/6,Screen.height/2-Screen.height/4+Screen.height/12, Screen.width/32, Screen.height/12);
		rects[5] = new Rect(Screen.width/2-Screen.width/4+Screen.width/9+Screen.width/6+Screen.width/32,Screen.height/2-Screen.height/4+Screen.height/12, Screen.width/32, Screen.height/12);
	
		rects[6] = new Rect(Screen.width/2-Screen.width/4+Screen.width/9+Screen.width/6+Screen.width/16,Screen.height/2-Screen.height/4+Screen.height/12, Screen.width/64, Screen.height/12);
		rects[7] = new Rect(Screen.width/2-Screen.width/4+Screen.width/9+Screen.width/6+Screen.width/32+Screen.width/32+Screen.width/64
		                    ,Screen.height/2-Screen.height/4+Screen.height/12, Screen.width/32, Screen.height/12);
		rects[8] = new Rect(Screen.width/2-Screen.width/4+Screen.width/9+Screen.width/6+Screen.width/32+Screen.width/32+Screen.width/32+Screen.width/64
		                    ,Screen.height/2-Screen.height/4+Screen.height/12, Screen.width/32, Screen.height/12);
		// rects[10] to rects[12] are the three star slots, spaced width/5.5 apart and above the
		// panel's top edge.
		rects[10] = new Rect(Screen.width/2-Screen.width/4,Screen.height/2-Screen.height/3, Screen.width/6, Screen.height/6);
		rects[11] = new Rect(Screen.width/2-Screen.width/4+Screen.width/5.5f,Screen.height/2-Screen.height/3, Screen.width/6, Screen.height/6);
		rects[12] = new Rect(Screen.width/2-Screen.width/4+Screen.width/5.5f+Screen.width/5.5f,Screen.height/2-Screen.height/3, Screen.width/6, Screen.height/6);
		rects[9] = new Rect(Screen.width/2-Screen.width/4+Screen.width/6,Screen.height/2-Screen.height/4+Screen.height/5, Screen.width/6, Screen.height/4);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Looks each reference up again by name whenever it reads as null, for example after a
		// scene load has destroyed the object it pointed to.
		if(upgrademenu==null)
		{
			upgrademenu = GameObject.Find("$upgradeMenu").GetComponent<rendermenu>();
		}
		if(player==null)
		{
			player = GameObject.Find("jeepfinal").rigidbody;	
		}
		if(gui==null)
		{
			gui = GameObject.Find("$GUIMANAGER").GetComponent<Guimanager>();	
		}
		if(score==null)
		{
			score = GameObject.Find("$GlobalScoreManager").GetComponent<scoremanager>();
		}
	}
	/// <summary>
	/// Only colliders tagged "Player" trigger the win state that OnGUI reads.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if(col.tag=="Player")
		{

			wining=true;
			AddsManager.showAdd();
		}
	}
	public rendermenu upgrademenu;
	public Texture[] texturas;
	public Guimanager gui;
	public GameObject guigo;
	public scoremanager score;
	public bool finallevel;
	public bool render;
	public mainmenubg exit;
	Rect[] rects;

	void OnGUI()
	{
		if(wining==true)
		{
			// Non-final levels get the scored results panel; the else branch handles the final
			// level.
			if(finallevel==false)
			{

				gui = GameObject.Find("$GUIMANAGER").GetComponent<Guimanager>();

				GUI.DrawTexture(rects[0],texturas[0]);
				gui.render=false;
				score = GameObject.Find("$GlobalScoreManager").GetComponent<scoremanager>();

				// Time stays frozen at zero while the panel is up and is set back to 1 only by the
				// continue click.
				Time.timeScale=0f;
				GUI.DrawTexture(rects[0],texturas[0]);
				GUI.DrawTexture(rects[1],texturas[1]);
				GUI.DrawTexture(rects[2],texturas[5]);
				GUI.DrawTexture(rects[9],texturas[3]);
				// Draws three empty stars first; the branches below overdraw filled ones, and a
				// time of 150 seconds or more leaves all three empty.
				GUI.DrawTexture(rects[10],texturas[18]);
				GUI.DrawTexture(rects[11],texturas[18]);
				GUI.DrawTexture(rects[12],texturas[18]);


				// Rebuilds total seconds from the four digits; 01:05 gives (0*10+1)*60 + (0*10+5)
				// = 65, which falls in the two-star band.
				int totalseconds =((gui.minutes1*10+gui.minutes2)*60)+(gui.seconds1*10+gui.seconds2);


				if(totalseconds<=60)
				{
					GUI.DrawTexture(rects[10],texturas[17]);
					GUI.DrawTexture(rects[11],texturas[17]);
					GUI.DrawTexture(rects[12],texturas[17]);
					
				}
				else if(totalseconds<120)
				{	
					GUI.DrawTexture(rects[10],texturas[17]);
					GUI.DrawTexture(rects[11],texturas[17]);
					GUI.DrawTexture(rects[12],texturas[18]);
					
				}
				else if(totalseconds<150)
				{
					GUI.DrawTexture(rects[10],texturas[17]);
					GUI.DrawTexture(rects[11],texturas[18]);
					GUI.DrawTexture(rects[12],texturas[18]);
				}
			

				// The continue button swaps to its hover texture and is clicked only while the
				// mouse is over it.
				if(rects[9].Contains(Event.current.mousePosition))
				{
					GUI.DrawTexture(rects[9],texturas[4]);
					if(Input.GetMouseButtonDown(0))
					{


						upgrademenu.render = true;
						player.velocity = Vector3.zero;
						wining = false;
						Application.LoadLevel(level);
						score.Score+=20f;
						// Restores normal time so the loaded level does not start paused, and
						// resets the play timer.
						Time.timeScale = 1f;
						gui.Timeplaying = 0f;

					}
					
				}

				// A digit d is drawn as texturas[d+6], with texturas[16] as the separator between
				// minutes and seconds.
				GUI.DrawTexture(rects[4],texturas[gui.minutes1+6]);
				GUI.DrawTexture(rects[5],texturas[gui.minutes2+6]);
				GUI.DrawTexture(rects[6],texturas[16]);
				GUI.DrawTexture(rects[7],texturas[gui.seconds1+6]);
				GUI.DrawTexture(rects[8],texturas[gui.seconds2+6]);
			
			}
			else
			{
				GUI.DrawTexture(rects[0],texturas[19]);

				if(Input.GetMouseButtonDown(0))
				{
					if(exit==null)
					{
						exit = GameObject.Find("$mainMenu").GetComponent<mainmenubg>();
					}
					// Only a click inside the panel leaves the final screen, by clearing the win
					// flag and enabling the main menu's render.
					if(rects[0].Contains(Event.current.mousePosition))
					{
						gui.showmenu=false;
						wining= false;
						exit.render= true;

					}
					
				}
			}
		}
		
		

	}



}
