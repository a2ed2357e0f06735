using UnityEngine;

/// <summary>
/// Tints all car materials with the chosen colour; materials are shared assets, so the tint changes
/// every object using them.
/// </summary>
public class colorselection : MonoBehaviour {
	// materials of the player car
	public Material[] materials;
	// color chosen by the player
	public Color color;
	// jeep where the materl of the cristal is inside
	public GameObject jeep;
	// where the gui active is
	public GameObject gui;
	void Start () {
		gui.SetActive (false);

		// sEt like white all the materials
		foreach(Material material in materials){
			// We load first the color white because in that case i dont care about the tint, color are clean in the first use.
			color = new Color(1.0f,1.0f,1.0f);
			// We set the color on this shader and create the relation with the shader for this material only
			material.SetColor("_Color", color);
			
		}
	}
	
	void Update () {
		// We set the chosen color on the shader of every material each frame.
		foreach(Material material in materials){

			// See on start for explanation
			material.SetColor("_Color", color);
			
		}



	}
}
