// The host's part, which the Unity engine and the game's scenes do in the real game: it builds the four
// levels, with named placeholder sprites and clips, loads "Splash", and plays frames from typed commands.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Runs the example from standard input. Each line either plays frames or sends OnMouseUp to
	/// one active object by name, and any other line only prints the usage.
	/// </summary>
	public static void Main()
	{
		// Registering comes first because LoadLevel runs levels[name], and a name missing from the
		// dictionary throws KeyNotFoundException.
		Register();
		Application.LoadLevel("Splash");
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// A count of two keeps the rest of the line as one name, so "tap a b" targets the
			// object named "a b".
			var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			// Play rounds to hundredths, so "wait 0.5" plays 50 frames and "wait 0.004" plays
			// none.
			if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out var seconds)) Application.Play(seconds);
			else if (words.Length == 2 && words[0] == "tap" && GameObject.Find(words[1]) is { } target) target.SendMessage("OnMouseUp");
			else Console.WriteLine("usage: wait SECONDS | tap NAME (an object that the level shows)");
		}
	}

	/// <summary>
	/// LoadLevel builds each level only after clearing the old objects and routines. Calling this
	/// again overwrites the same four entries.
	/// </summary>
	public static void Register()
	{
		// The fade object is hidden as a template, so GameObject.Find cannot see it.
		Application.levels["Splash"] = () => new GameObject("splash").AddComponent<FadeIn>().fade = Hidden(new GameObject("fade"));
		Application.levels["Menu"] = () => { Button<goGame>("Play", 0, 0); Button<goHow>("How", 0, -1); };
		Application.levels["HowTo"] = () => Button<goMenu>("Back", 0, -1);
		Application.levels["MainGame"] = MainGame;
	}

	static void MainGame()
	{
		var player = new GameObject("Player") { tag = "U" };
		var dodge = player.AddComponent<Dodge>();
		(dodge.leftSprite, dodge.rightSprite, dodge.downSprite, dodge.upSprite) = (Art("player left"), Art("player right"), Art("player down"), Art("player up"));
		player.AddComponent<SpriteRenderer>();
		// The three movement buttons get the player instead of a click sound and a pressed sprite.
		var left = Button<Left>("Left", -1, -1, player);
		var right = Button<Right>("Right", 1, -1, player);
		var down = Button<Down>("Down", 0, -1, player);
		var enemy = new GameObject("enemy");
		enemy.AddComponent<SpriteRenderer>();
		enemy.AddComponent<AudioSource>();
		var score = new GameObject("score");
		var finalScore = Hidden(new GameObject("final score"));
		var best = Hidden(new GameObject("best score"));
		best.AddComponent<highscore>().hscore = best.AddComponent<GUIText>();
		var stabs = enemy.AddComponent<m>();
		(stabs.player, stabs.guiScore, stabs.guiScore2) = (player, score.AddComponent<GUIText>(), finalScore.AddComponent<GUIText>());
		(stabs.leftSprite1, stabs.leftSprite2, stabs.rightSprite1, stabs.rightSprite2) = (Art("enemy winds up left"), Art("enemy stabs left"), Art("enemy winds up right"), Art("enemy stabs right"));
		(stabs.downSprite1, stabs.downSprite2, stabs.upSprite) = (Art("enemy winds up down"), Art("enemy stabs down"), Art("enemy up"));
		(stabs.psound, stabs.dsound) = (new AudioClip { name = "pass" }, new AudioClip { name = "death" });
		enemy.AddComponent<CheckDeath>().player = player;
		var gameover = Hidden(new GameObject("gameover"));
		var scores = gameover.AddComponent<LoadScores>();
		(scores.score, scores.highscore) = (finalScore, best);
		// The again and menu buttons are built and then hidden, so neither Find nor a raycast
		// reaches them while they stay hidden.
		var death = enemy.AddComponent<ChechDeath>();
		(death.prefab, death.gameover, death.stabbed, death.score) = (Hidden(new GameObject("prefab")), gameover, Art("player stabbed"), score);
		(death.again, death.menu) = (Hidden(Button<goGame>("again", -1, 1)), Hidden(Button<goMenu>("menu", 1, 1)));
		(death.left, death.right, death.down) = (left, right, down);
	}

	// A button as the scenes hold it: the parts that its script uses, and its script, wired to the player or
	// to a click sound and a pressed sprite.
	static GameObject Button<T>(string name, float x, float y, GameObject player = null) where T : MonoBehaviour, new()
	{
		var button = new GameObject(name);
		button.transform.position = new Vector3 { x = x, y = y };
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<AudioSource>();
		// Physics.Raycast hits only active objects with a Collider, so without one a touch could
		// never reach the button.
		button.AddComponent<Collider>();
		// Component.camera looks up a Camera on the same object, so each button carries its own.
		button.AddComponent<Camera>();
		// Fields are set by name at run time. T must have a public player field, or csound and
		// spriteImage fields, or the assignment throws a RuntimeBinderException.
		dynamic script = button.AddComponent<T>();
		if (player != null) script.player = player;
		else (script.csound, script.spriteImage) = (new AudioClip { name = "click" }, Art(name + " pressed"));
		return button;
	}

	static GameObject Hidden(GameObject template)
	{
		template.SetActive(false);
		return template;
	}

	/// <summary>
	/// Sprites carry only a name, which SpriteRenderer prints and the tests compare.
	/// </summary>
	static Sprite Art(string name) => new Sprite { name = name };
}
