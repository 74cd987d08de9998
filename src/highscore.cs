/*
 * Shows the best score that m.GameOver stores, or 0 if none is saved.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class highscore : MonoBehaviour
{
	public GUIText hscore;
	
	
	public virtual void Awake()
	{
		hscore.text = RuntimeServices.op_Addition(string.Empty, PlayerPrefs.GetInt("highScore"));
	}
	
	public virtual void Main()
	{
	}
}
