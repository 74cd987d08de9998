using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Right : MonoBehaviour
{
	public GameObject player;
	
	
	/// <summary>
	/// Turns each touch that begins this frame into a raycast from this object's camera and sends
	/// OnMouseUp, a tap, to whatever collider is hit.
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
				if (Physics.Raycast(ray, out raycastHit))
				{
					raycastHit.transform.gameObject.SendMessage("OnMouseUp");
				}
			}
		}
	}
	
	/// <summary>
	/// Sets "R2" only when the player tag is exactly "U", so a tap has no effect while another move
	/// or "KO" is set.
	/// </summary>
	public virtual void OnMouseUp()
	{
		if (RuntimeServices.EqualityOperator(player.tag, "U"))
		{
			player.tag = "R2";
		}
	}
	
	public virtual void Main()
	{
	}
}
