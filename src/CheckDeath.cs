using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class CheckDeath : MonoBehaviour
{
	public GameObject player;
	
	
	/// <summary>
	/// Once the player tag is "KO", starts ChechDeath's game-over sequence and stops the stabbing
	/// component m and this checker, so no further stabs or checks run after a miss.
	/// </summary>
	public virtual void Update()
	{
		if (RuntimeServices.EqualityOperator(player.tag, "KO"))
		{
			StartCoroutine(((ChechDeath)GetComponent(typeof(ChechDeath))).Death());
			((m)GetComponent(typeof(m))).enabled = false;
			((CheckDeath)GetComponent(typeof(CheckDeath))).enabled = false;
		}
	}
	
	public virtual void Main()
	{
	}
}
