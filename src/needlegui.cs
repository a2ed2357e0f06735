using UnityEngine;

/// <summary>
/// Draws the needle over the HUD's speedometer, turned by Guimanager.speed (0 to -90 degrees).
/// </summary>
public class needlegui : MonoBehaviour {
	public bool si;
	public Texture needle;
	Guimanager gui;

	void Start () {
		gui = GameObject.Find("$GUIMANAGER").GetComponent<Guimanager>();
	}

	void OnGUI () {
		if(si && gui.render){
			// Same rect as the speedometer; the needle turns around its centre.
			Rect rect = new Rect(Screen.width -Screen.width/2 -Screen.width/8,Screen.height-Screen.height/4,Screen.width/4,Screen.height/4);
			GUIUtility.RotateAroundPivot(gui.speed,new Vector2(rect.x+rect.width/2,rect.y+rect.height/2));
			GUI.DrawTexture(rect,needle);
		}
	}
}
