using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Physics : MonoBehaviour {
	private bool fired;
	public virtual void Start () {
	}
	public virtual void Update () {
		// The fired flag allows only one launch per scene load. The Reset button reloads the
		// scene, which clears the flag.
		if ((Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.LeftControl)) && fired == false) {
			// The body must stop being kinematic before its velocity is set, or the physics engine
			// will not move it.
			rigidbody.isKinematic = false;
			rigidbody.velocity = new Vector3(2,1,1);
			fired = true;
		}
	
	}
	public virtual void OnGUI () {
	     if (GUI.Button(new Rect (10,70,70,30), "Reset")) {
		 		Application.LoadLevel("Destructible Pillars");
		
		}
	}
	public virtual void Main () {
		
	}
}
[Serializable]
public class PlayerHud : MonoBehaviour {
	//The images used to present the lives (usually hearts).
    public Texture livesimage;
	//The lives the player will start with.
    public int lives;
	
    //Variables for mana are defined here
    public float maxMana;
    public float manapoints;
    public Texture2D[] manaBar;
    public float normalizedMana;
    public int manaint;
    public Rect ManaBarRect;
    public PlayerHud () {
        maxMana = 100;
        manapoints = maxMana;
    }
    public virtual void Start () {
        
    }
    public virtual void Update () {
        
    }
    public virtual void OnGUI () {
        Rect screenRect = new Rect(0,0,Screen.width,Screen.height);
        GUILayout.BeginArea(screenRect);
		GUILayout.BeginHorizontal();
        ImagesForInteger(lives, livesimage);
        GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
        GUILayout.BeginArea(ManaBarRect);
        GUILayout.BeginHorizontal();
	    // For example, 45 of 100 mana gives 0.45, and the int cast truncates that to slot 4.
	    normalizedMana = manapoints / maxMana;
        GUILayout.Label(manaBAR(normalizedMana));
        GUILayout.FlexibleSpace();      
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }
    public virtual Texture2D manaBAR(float normalizedMana) {
        // Full mana gives slot 10, so manaBar needs eleven textures, from empty to full.
        manaint = (int)(normalizedMana*10);
        return manaBar[manaint];
    }

    //Here we take an int and an image and simply turn the image into as many copies as the int tells us to.
    public virtual void ImagesForInteger(int lives, Texture livesimage) {
		    // Zero or negative lives draws no icons.
		    for (int j = 0; j < lives; j++) {
			    GUILayout.Label(livesimage);
		    }
    }
    public virtual void Main () {
        ManaBarRect = new Rect(0, (Screen.height-25), 640, 25);
    }
}
