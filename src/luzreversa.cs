/*
 * Switches both reverse lights on only while the vehicle is backing up, after the upgrade menu's
 * start flag is set. On phone platforms this means accelerometer z above 0; elsewhere it means a
 * negative Vertical axis.
 */
using UnityEngine;

public class luzreversa : MonoBehaviour 
{

	// Use this for initialization
	public Light revizq;
	public Light revder;
	public rendermenu started;

	void Start () 
	{
		revizq.enabled = false;
		revder.enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(started==null)
		{
			started = GameObject.Find("$upgradeMenu").GetComponent<rendermenu>();
		}
		// While start is false the lights keep whatever state they last had; they are off from
		// Start.
		if(started.start==true)
		{
			if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer||Application.platform==RuntimePlatform.WP8Player)
			{
				if(Input.acceleration.z>0)
				{
					revizq.enabled = true;
					revder.enabled = true;
				}
				else
				{
					revizq.enabled = false;
					revder.enabled = false;
				}
				
			}
			else
			{
				if(Input.GetAxis("Vertical")<0)
				{
					revizq.enabled = true;
					revder.enabled = true;
				}
				else
				{
					revizq.enabled = false;
					revder.enabled = false;
				}
			}
		}
	}
}
