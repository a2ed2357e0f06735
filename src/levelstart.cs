using UnityEngine;

public class levelstart : MonoBehaviour
{
	// Use this for initialization
	GameObject updatemenu;
	void Start ()
	{
		updatemenu = GameObject.Find("$upgradeMenu");
		updatemenu.SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if(updatemenu==null)
		{
			updatemenu = GameObject.Find("$upgradeMenu");
		}
		// Forced active every frame, so anything else deactivating the upgrade menu is undone on
		// the next frame.
		updatemenu.SetActive(true);
	}
}
