using UnityEngine;

public class levelstart : MonoBehaviour
{
	// Use this for initialization
	GameObject upgrademenu;
	void Start ()
	{
		upgrademenu = GameObject.Find("$upgradeMenu");
		upgrademenu.SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(upgrademenu==null)
		{
			upgrademenu = GameObject.Find("$upgradeMenu");
		}
		// Forced active every frame, so anything else deactivating the upgrade menu is undone on
		// the next frame.
		upgrademenu.SetActive(true);
	}
}
