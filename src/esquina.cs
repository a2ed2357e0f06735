using UnityEngine;

public class esquina : MonoBehaviour {
	public Rect boton;
	public string hover;

	void Start () {
		// Covers the bottom-right quarter of the screen in GUI coordinates.
		boton = new Rect(Screen.width - Screen.width/4,Screen.height-Screen.height/4,Screen.width/4,Screen.height/4);
	}
	
	void Update () {
		transform.position = new Vector3(Screen.width - Screen.width/4,Screen.height - Screen.height/4);
		// Input.mousePosition has its origin at the bottom-left; boton is in GUI coordinates.
		if(boton.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))){
			print("si estoy");}
	}
}
