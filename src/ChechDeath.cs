/*
 * Plays the game-over sequence. One second after Death starts, the game-over object is shown. A
 * further 0.833 s later, the score and the three direction objects are destroyed, and the prefab,
 * again and menu objects are spawned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ChechDeath : MonoBehaviour
{
	public GameObject prefab;
	
	public GameObject gameover;
	
	public Sprite stabbed;
	
	public GameObject score;
	
	public GameObject again;
	
	public GameObject menu;
	
	public GameObject left;
	
	public GameObject right;
	
	public GameObject down;
	
	
	public virtual IEnumerator Death()
	{
		yield return new WaitForSeconds(1f);
		gameover.SetActive(true);
		yield return new WaitForSeconds(0.833f);
		UnityEngine.Object.Destroy(score);
		UnityEngine.Object.Destroy(right);
		UnityEngine.Object.Destroy(left);
		UnityEngine.Object.Destroy(down);
		UnityEngine.Object.Instantiate(prefab);
		UnityEngine.Object.Instantiate(again);
		UnityEngine.Object.Instantiate(menu);
		// Destroying its own object comes last, and this coroutine ends with it.
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual void Main()
	{
	}
}
