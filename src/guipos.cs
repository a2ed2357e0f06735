using UnityEngine;

public class guipos : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Recomputed every frame so the texture stays centred at half the screen size after a
		// resolution change.
		guiTexture.pixelInset = new Rect(Screen.width/4,Screen.height/4,Screen.width/2,Screen.height/2);
	}
}
