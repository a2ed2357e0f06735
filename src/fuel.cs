/*
 * Draws the fuel HUD while the GUI manager's render flag is set: a bar and its border rotated by
 * rot, and a tools icon drawn upright.
 */
using UnityEngine;

public class fuel : MonoBehaviour 
{
	public Texture vida;
	public Texture border;
	public Texture tools;
	public float rot;
	public float fuels = 1f;
	public scoremanager score;
	Guimanager gui;
	// Use this for initialization
	void Start ()
	{
	
		gui = GameObject.Find("$GUIMANAGER").GetComponent<Guimanager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnGUI()
	{
		if(gui.render==true)
		{
			// Rotates the GUI matrix around the bar's pivot; the matching negative rotation below
			// undoes it so the tools icon is not tilted.
			GUIUtility.RotateAroundPivot(rot,new Vector2(Screen.width-Screen.width/16,Screen.height-Screen.height/4));
			// The bar's height is half the screen height scaled by score.life, so a life of 0.5
			// fills half of the border drawn next.
			GUI.DrawTexture(new Rect(Screen.width-Screen.width/16, Screen.height-Screen.height/6f, Screen.width/36, ((Screen.height/2)*score.life)),vida);
			GUI.DrawTexture(new Rect(Screen.width-Screen.width/16, Screen.height-Screen.height/6f, Screen.width/36, (Screen.height/2)),border);
			GUIUtility.RotateAroundPivot(-rot,new Vector2(Screen.width-Screen.width/16,Screen.height-Screen.height/4));
			GUI.DrawTexture(new Rect(Screen.width-Screen.width/8.5f, Screen.height-Screen.height/2.25f, Screen.width/12, Screen.height/4),tools);
		}
		
		
	}
	
}
