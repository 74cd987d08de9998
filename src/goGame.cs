/*
 * Acts as a scene button. For each touch that begins this frame, Update casts a ray from this
 * object's camera and sends OnMouseUp to the collider it hits. That object shows its pressed
 * sprite, plays a click, and loads MainGame half a second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class goGame : MonoBehaviour
{
	public AudioClip csound;
	
	public Sprite spriteImage;
	
	
	/// <summary>
	/// Forwards touches that begin this frame as OnMouseUp, a tap, to the collider the ray hits.
	/// </summary>
	public virtual void Update()
	{
		RaycastHit raycastHit = default(RaycastHit);
		int touchCount = Input.touchCount;
		for (int i = 0; i < touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				Ray ray = camera.ScreenPointToRay(Input.GetTouch(i).position);
				// Physics.Raycast hits only 3D colliders, so a touch that misses them is dropped.
				if (Physics.Raycast(ray, out raycastHit))
				{
					raycastHit.transform.gameObject.SendMessage("OnMouseUp");
				}
			}
		}
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = spriteImage;
		yield return new WaitForSeconds(0.25f);
		audio.PlayOneShot(csound);
		yield return new WaitForSeconds(0.25f);
		Application.LoadLevel("MainGame");
	}
	
	public virtual void Main()
	{
	}
}
