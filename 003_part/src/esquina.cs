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
		// Event.current is only set inside GUI calls, so in Update it is usually null.
		if(Event.current != null && boton.Contains(Event.current.mousePosition)){
			print("si estoy");}
	}
}
