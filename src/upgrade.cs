/*
 * Sells up to six upgrades by mouse click for 10 score each, swapping the next noup marker for an
 * UpgradePrefab copy and raising one CarStats value picked by this object's name, while OnGUI
 * shows the score.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class upgrade : MonoBehaviour
{
	public GameObject[] noup;

	public GameObject UpgradePrefab;

	public int index;

	public scoremanager score;

	public upgradestuffjs CarStats;

	public upgrade()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnMouseDown()
	{
		// With Score 25, a click leaves 15, and once index reaches 6 further clicks do nothing.
		if (this.index < 6 && this.score.Score >= 10)
		{
			UnityEngine.Object.Instantiate(this.UpgradePrefab, this.noup[this.index].transform.position, Quaternion.identity);
			UnityEngine.Object.Destroy(this.noup[this.index]);
			this.index++;
			this.score.Score -= 10;
			if (this.gameObject.name == "controlbtn")
			{
				this.CarStats.carsteer += 10;
			}

			if (this.gameObject.name == "powerbtn")
			{
				this.CarStats.carpower += 25;
			}

			if (this.gameObject.name == "Powerbtn")
			{
				this.CarStats.carbrakes += 25;
			}

		}
	}

	public virtual void OnGUI()
	{
		GUILayout.Label(RuntimeServices.op_Addition("$: ", this.score.Score.ToString()));
	}
	public virtual void Main() { }
}
