using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Dodge : MonoBehaviour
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
		if (RuntimeServices.EqualityOperator(gameObject.tag, "L2"))
		{
			StartCoroutine(Left());
		}
		if (RuntimeServices.EqualityOperator(gameObject.tag, "R2"))
		{
			StartCoroutine(Right());
		}
		if (RuntimeServices.EqualityOperator(gameObject.tag, "D2"))
		{
			StartCoroutine(Down());
		}
	}
	
	/// <summary>
	/// Each move sets its tag at once, so Update starts it only once, and shows its sprite; after the
	/// 0.75 s wind-up of a stab it returns to "U", unless a miss has set "KO".
	/// </summary>
	public virtual IEnumerator Left()
	{
		gameObject.tag = "L";
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = leftSprite;
		yield return new WaitForSeconds(0.75f);
		if (!RuntimeServices.EqualityOperator(gameObject.tag, "KO"))
		{
			gameObject.tag = "U";
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = upSprite;
		}
	}
	
	public virtual IEnumerator Right()
	{
		gameObject.tag = "R";
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = rightSprite;
		yield return new WaitForSeconds(0.75f);
		if (!RuntimeServices.EqualityOperator(gameObject.tag, "KO"))
		{
			gameObject.tag = "U";
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = upSprite;
		}
	}
	
	public virtual IEnumerator Down()
	{
		gameObject.tag = "D";
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = downSprite;
		yield return new WaitForSeconds(0.75f);
		if (!RuntimeServices.EqualityOperator(gameObject.tag, "KO"))
		{
			gameObject.tag = "U";
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = upSprite;
		}
	}
	
	public virtual void Main()
	{
	}
}
