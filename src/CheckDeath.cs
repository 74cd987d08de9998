using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class CheckDeath : MonoBehaviour
{
	public GameObject player;
	
	
	/// <summary>
	/// Stops the stabbing component m and this checker once the player tag is "KO", so no further
	/// stabs or checks run after a miss.
	/// </summary>
	public virtual void Update()
	{
		if (RuntimeServices.EqualityOperator(player.tag, "KO"))
		{
			((m)GetComponent(typeof(m))).enabled = false;
			((CheckDeath)GetComponent(typeof(CheckDeath))).enabled = false;
		}
	}
	
	public virtual void Main()
	{
	}
}
