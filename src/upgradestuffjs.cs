using System;
using UnityEngine;

// The car's stats, raised by upgrade.
[Serializable]
public class upgradestuffjs : MonoBehaviour {
	public int carsteer;
	public int carpower;
	public int carbrakes;
}
