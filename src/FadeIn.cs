/*
 * Start runs as a coroutine: after 3 s it spawns the fade object, then after 0.833 s loads the
 * Menu scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class FadeIn : MonoBehaviour
{
	public GameObject fade;
	
	
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(3f);
		UnityEngine.Object.Instantiate(fade);
		yield return new WaitForSeconds(0.833f);
		Application.LoadLevel("Menu");
	}
	
	public virtual void Main()
	{
	}
}
