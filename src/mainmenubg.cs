using UnityEngine;

/// <summary>
/// Draws the menu background over the whole screen while render is true.
/// </summary>
public class mainmenubg : MonoBehaviour {
	public bool render;
	public Texture background;

	void OnGUI () {
		if(render){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background);
		}
	}
}
