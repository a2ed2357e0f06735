/*
 * Shows a full-screen level-select screen while render is true. rects[0] is the background,
 * rects[1] is a back button and rects[2] to rects[9] are eight level tiles in two rows of four.
 * Each button swaps to a hover texture when under the mouse. Update tracks the left button in
 * mousedown, and OnGUI acts on a click only after the half-second primera delay has passed since
 * the screen opened.
 */
using UnityEngine;

public class levelselect : MonoBehaviour 
{

	// Use this for initialization
	public Texture[] texturas;
	/// <summary>
	/// Allocated with 14 slots; Start fills indices 0 to 9.
	/// </summary>
	Rect[] rects;
	public bool render;
	/// <summary>
	/// Set by a left-button press and cleared by its release, or by OnGUI after a click is handled.
	/// </summary>
	public bool mousedown;
	/// <summary>
	/// Stays false until checkprimera runs, so the press that opened this screen cannot also pick a
	/// level.
	/// </summary>
	public bool primera;
	public rendermenu renderupgrade;
	public menubg dontrender;
	public mainmenubg rendermenu;
	public bool startt;
	void Start () 
	{
		rects = new Rect[14];
		rects[0] = new Rect(0,0,Screen.width,Screen.height);
		rects[1] = new Rect(0,0+Screen.height/6,Screen.width/4,Screen.height/4);
		rects[2] = new Rect(0+Screen.width/32,0+Screen.height/6+Screen.height/4,Screen.width/4,Screen.height/4);
		rects[3] = new Rect(0+Screen.width/32+Screen.width/64+Screen.width/4,0+Screen.height/6+Screen.height/4,Screen.width/4.5f,Screen.height/4);
		rects[4] = new Rect(0+Screen.width/32+Screen.width/4+Screen.width/4,0+Screen.height/6+Screen.height/4,Screen.width/4.5f,Screen.height/4);
		rects[5] = new Rect(0+Screen.width/32+Screen.width/4+Screen.width/4+Screen.width/4,0+Screen.height/6+Screen.height/4,Screen.width/4.5f,Screen.height/4);

		rects[6] = new Rect(0+Screen.width/32,0+Screen.height/6+Screen.height/4+Screen.height/3.5f,Screen.width/4,Screen.height/4);
		rects[7] = new Rect(0+Screen.width/32+Screen.width/64+Screen.width/4,0+Screen.height/6+Screen.height/4+Screen.height/3.5f,Screen.width/4.5f,Screen.height/4);
		rects[8] = new Rect(0+Screen.width/32+Screen.width/4+Screen.width/4,0+Screen.height/6+Screen.height/4+Screen.height/3.5f,Screen.width/4.5f,Screen.height/4);
		rects[9] = new Rect(0+Screen.width/32+Screen.width/4+Screen.width/4+Screen.width/4,0+Screen.height/6+Screen.height/4+Screen.height/3.5f,Screen.width/4.5f,Screen.height/4);
		if(Input.GetMouseButtonDown(0))
		{
			mousedown = true;	
		}
		else
		{
			mousedown =false;	
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			mousedown = true;	
		}
		if(Input.GetMouseButtonUp(0))
		{
			mousedown =false;	
		}
		// Re-arms the delay each time the screen is hidden, so the next opening needs its own half
		// second.
		if(render==false)
		{
			primera =false;	
		}

	}


	void OnGUI()
	{
		if(render==true)
		{	
			print(renderupgrade.start);
			// Copies the upgrade menu's start flag and then clears it on every GUI pass while this
			// screen shows.
			startt = renderupgrade.start;
			renderupgrade.start = false;
			GUI.DrawTexture(rects[0],texturas[0]);
			// Back button: texturas[10] normally, texturas[9] on hover; level tiles use
			// texturas[11] to [18] normally and texturas[1] to [8] on hover.
			GUI.DrawTexture(rects[1],texturas[10]);
			if(rects[1].Contains(Event.current.mousePosition))
			{
				GUI.DrawTexture(rects[1],texturas[9]);	
			}
			GUI.DrawTexture(rects[2],texturas[11]);
			GUI.DrawTexture(rects[3],texturas[12]);
			GUI.DrawTexture(rects[4],texturas[13]);
			GUI.DrawTexture(rects[5],texturas[14]);
			GUI.DrawTexture(rects[6],texturas[15]);
			GUI.DrawTexture(rects[7],texturas[16]);
			GUI.DrawTexture(rects[8],texturas[17]);
			GUI.DrawTexture(rects[9],texturas[18]);
			if(rects[2].Contains(Event.current.mousePosition))
			{
				GUI.DrawTexture(rects[2],texturas[1]);	
			}
			if(rects[3].Contains(Event.current.mousePosition))
			{
				GUI.DrawTexture(rects[3],texturas[2]);	
			}
			if(rects[4].Contains(Event.current.mousePosition))
			{
				GUI.DrawTexture(rects[4],texturas[3]);	
			}
			if(rects[5].Contains(Event.current.mousePosition))
			{
				GUI.DrawTexture(rects[5],texturas[4]);	
			}
			if(rects[6].Contains(Event.current.mousePosition))
			{
				GUI.DrawTexture(rects[6],texturas[5]);	
			}
			if(rects[7].Contains(Event.current.mousePosition))
			{
				GUI.DrawTexture(rects[7],texturas[6]);	
			}
			if(rects[8].Contains(Event.current.mousePosition))
			{
				GUI.DrawTexture(rects[8],texturas[7]);	
			}
			if(rects[9].Contains(Event.current.mousePosition))
			{
				GUI.DrawTexture(rects[9],texturas[8]);	
			}
			if(mousedown==true)
			{
				if(primera==false)
				{
					// Schedules checkprimera half a second after the first press seen while the
					// screen is showing.
					Invoke("checkprimera",0.5f);
				}
				else
				{
					if(rects[1].Contains(Event.current.mousePosition))
					{
						// The back button loads scene 0 and switches rendering from this screen to
						// the main menu.
						Application.LoadLevel(0);
						dontrender.render = false;
						rendermenu.render = true;
						render = false;
					}
					if(rects[2].Contains(Event.current.mousePosition))
					{
						// Tile rects[2] loads scene 8, and tiles rects[3] to rects[9] load scenes
						// 1 to 7 in order; each also enables the upgrade menu and hides this
						// screen.
						renderupgrade.render=true;
						render = false;
						Application.LoadLevel(8);
					}
					if(rects[3].Contains(Event.current.mousePosition))
					{

						renderupgrade.render=true;
						render = false;
						Application.LoadLevel(1);
					}
					if(rects[4].Contains(Event.current.mousePosition))
					{

						renderupgrade.render=true;
						render = false;
						Application.LoadLevel(2);
					}
					if(rects[5].Contains(Event.current.mousePosition))
					{

						renderupgrade.render=true;
						render = false;
						Application.LoadLevel(3);
					}
					if(rects[6].Contains(Event.current.mousePosition))
					{

						renderupgrade.render=true;
						render = false;
						Application.LoadLevel(4);
					}
					if(rects[7].Contains(Event.current.mousePosition))
					{

						renderupgrade.render=true;
						render = false;
						Application.LoadLevel(5);
					}
					if(rects[8].Contains(Event.current.mousePosition))
					{

						renderupgrade.render=true;
						render = false;
						Application.LoadLevel(6);
					}
					if(rects[9].Contains(Event.current.mousePosition))
					{

						renderupgrade.render=true;
						render = false;
						Application.LoadLevel(7);
					}
					// Clears the press so that one click triggers at most one action.
					mousedown = false;	
				}
			}
		}
	}
	void checkprimera()
	{
		primera = true;
	}
}
