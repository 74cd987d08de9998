/*
 * Runs the stabbing loop of a round. Stab fires on a timer, picks a direction at random, and
 * starts a coroutine that shows the wind-up sprite; 0.75 s later it shows the strike and checks
 * the player's tag. A left stab is dodged only by tag "R", a right stab by "L", and a down stab by
 * "D". Any other tag, "U" included, sets "KO", plays the death sound, stops the timer, and saves a
 * higher score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class m : MonoBehaviour
{
	public Sprite leftSprite1;
	
	public Sprite leftSprite2;
	
	public Sprite rightSprite1;
	
	public Sprite rightSprite2;
	
	public Sprite downSprite1;
	
	public Sprite downSprite2;
	
	public Sprite upSprite;
	
	public AudioClip psound;
	
	public AudioClip dsound;
	
	public GameObject player;
	
	public GUIText guiScore;
	
	public GUIText guiScore2;
	
	/// <summary>
	/// Counts strikes dodged this round; both labels show it, and GameOver compares it with the
	/// stored best.
	/// </summary>
	private int score;
	
	public bool onetime;
	
	
	public virtual void Start()
	{
		guiScore.text = "0";
		guiScore2.text = "0";
	}
	
	public virtual void Update()
	{
		// onetime keeps Update from scheduling Stab more than once.
		if (!onetime)
		{
			StartStabbing();
			onetime = true;
		}
	}
	
	public virtual void StartStabbing()
	{
		// The first Stab comes after 1 s, then one every 1.5 s, so each 0.75 s wind-up ends before
		// the next starts.
		InvokeRepeating("Stab", 1f, 1.5f);
	}
	
	public virtual void Stab()
	{
		// The float Range includes both ends. For example, 0.33 picks Right, 0.5 Left, and 0.9 or
		// 1 Down, so exactly one branch runs.
		float roll = UnityEngine.Random.Range(0f, 1f);
		if (roll <= 0.33f)
		{
			StartCoroutine(Right());
		}
		if (roll > 0.33f && roll <= 0.66f)
		{
			StartCoroutine(Left());
		}
		if (roll > 0.66f && roll <= 1)
		{
			StartCoroutine(Down());
		}
	}
	
	public virtual IEnumerator Left()
	{
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = leftSprite1;
		yield return new WaitForSeconds(0.75f);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = leftSprite2;
		CheckLeft();
	}
	
	public virtual IEnumerator Right()
	{
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = rightSprite1;
		yield return new WaitForSeconds(0.75f);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = rightSprite2;
		CheckRight();
	}
	
	public virtual IEnumerator Down()
	{
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = downSprite1;
		yield return new WaitForSeconds(0.75f);
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = downSprite2;
		CheckDown();
	}
	
	public virtual void CheckLeft()
	{
		if (RuntimeServices.EqualityOperator(player.tag, "R"))
		{
			score++;
			audio.PlayOneShot(psound);
			guiScore.text = RuntimeServices.op_Addition(string.Empty, score);
			guiScore2.text = RuntimeServices.op_Addition(string.Empty, score);
			Debug.Log("+1");
		}
		else
		{
			// "KO" is the tag CheckDeath and Dodge watch for to end the round.
			player.tag = "KO";
			audio.PlayOneShot(dsound);
			CancelInvoke("Stab");
			GameOver();
		}
	}
	
	public virtual void CheckRight()
	{
		if (RuntimeServices.EqualityOperator(player.tag, "L"))
		{
			score++;
			audio.PlayOneShot(psound);
			guiScore.text = RuntimeServices.op_Addition(string.Empty, score);
			guiScore2.text = RuntimeServices.op_Addition(string.Empty, score);
			Debug.Log("+1");
		}
		else
		{
			player.tag = "KO";
			audio.PlayOneShot(dsound);
			CancelInvoke("Stab");
			GameOver();
		}
	}
	
	public virtual void CheckDown()
	{
		if (RuntimeServices.EqualityOperator(player.tag, "D"))
		{
			score++;
			audio.PlayOneShot(psound);
			guiScore.text = RuntimeServices.op_Addition(string.Empty, score);
			guiScore2.text = RuntimeServices.op_Addition(string.Empty, score);
			Debug.Log("+1");
		}
		else
		{
			player.tag = "KO";
			audio.PlayOneShot(dsound);
			CancelInvoke("Stab");
			GameOver();
		}
	}
	
	public virtual void GameOver()
	{
		// A missing key reads as 0, so any first score above 0 is saved; a tie keeps the old
		// value.
		if (score > PlayerPrefs.GetInt("highScore"))
		{
			PlayerPrefs.SetInt("highScore", score);
		}
	}
	
	public virtual void Main()
	{
	}
}
