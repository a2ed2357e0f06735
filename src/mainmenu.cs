/*
 * Handles clicks on menu objects, choosing the action by this GameObject's name.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour 
{
	// Use this for initialization

	public GameObject options;
	public GameObject sound;
	public GameObject upgrademenu;
	public GameObject mainmenugo;
	public GameObject finalmenu;
	public bool audio =true;
	void Start () 
	{
		// Hides the upgrade menu at start when one is assigned; "Play" shows it again.
		if(upgrademenu!=null)
		{
			upgrademenu.SetActive(false);	
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnMouseDown()
	{
		if(name == "Play")
		{
			upgrademenu.SetActive(true);
			finalmenu.SetActive(false);
		}
		if(name == "Next")
		{
			if(upgrademenu!=null)
			{
				mainmenugo.SetActive(false);
				finalmenu.SetActive(true);
			}
		}
		if(name == "options")
		{
			if(options!=null)
			{	options.SetActive(true);	}
			
		}
		if(name =="sound")
		{
			if(sound!=null)
			{
				// Each click flips audio; the options object is shown when audio becomes true and
				// hidden when it becomes false.
				if(audio)
				{
					sound.SetActive(false);
					audio = false;
					options.SetActive(false);

				}
				else
				{
					sound.SetActive(false);
					audio = true;
					options.SetActive(true);
				}	
			}
		}
	}
}
