using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public partial class Dodge : MonoBehaviour
{
	public Sprite leftSprite;
	
	public Sprite rightSprite;
	
	public Sprite downSprite;
	
	public Sprite upSprite;
	
	
	/// <summary>
	/// Reacts to the tags set by the Left, Right and Down buttons. A new coroutine starts on every
	/// frame while the tag stays "L2", "R2" or "D2".
	/// </summary>
	public virtual void Update()
	{
		if (RuntimeServices.EqualityOperator(((Component)this).gameObject.tag, "L2"))
		{
			StartCoroutine(Left());
		}
		if (RuntimeServices.EqualityOperator(((Component)this).gameObject.tag, "R2"))
		{
			StartCoroutine(Right());
		}
		if (RuntimeServices.EqualityOperator(((Component)this).gameObject.tag, "D2"))
		{
			StartCoroutine(Down());
		}
	}
	
	public virtual void Main()
	{
	}
}
