using UnityEngine;
using Xunit;

// One class, since the engine stand-in is static; each test loads its level as the example builds it.
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one.
	/// </summary>
	public GameTests()
	{
		Program.Register();
		Input.touches.Clear();
	}

	class Receiver : MonoBehaviour
	{
		public int received;

		public void OnMouseUp() => received++;
	}

	/// <summary>
	/// Find sees only active objects, so a hidden or removed name makes these throw a
	/// NullReferenceException.
	/// </summary>
	static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	static void Tap(string name) => GameObject.Find(name).SendMessage("OnMouseUp");

	// Plays until the enemy winds up a stab; gives the button that dodges it.
	static string WindUp()
	{
		var stabs = Get<m>("enemy");
		// Two hundred frames give the enemy two seconds. A left wind-up is dodged with Right, a
		// right one with Left and a downward one with Down, and null comes back if none shows.
		for (var frame = 0; frame < 200; frame++)
		{
			Application.Play(0.01f);
			var sprite = Get<SpriteRenderer>("enemy").sprite;
			if (sprite == stabs.leftSprite1) return "Right";
			if (sprite == stabs.rightSprite1) return "Left";
			if (sprite == stabs.downSprite1) return "Down";
		}
		return null;
	}

	[Fact]
	public void SplashSpawnsTheFadeThenLoadsTheMenu()
	{
		Application.LoadLevel("Splash");
		// Times count from the load, because LoadLevel clears the routines. The clone is expected
		// between 2.95 and 3.05 s, and the menu between 3.8 and 3.9 s.
		Application.Play(2.95f);
		Assert.Null(GameObject.Find("fade(Clone)"));
		Application.Play(0.1f);
		Assert.NotNull(GameObject.Find("fade(Clone)"));
		Application.Play(0.75f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Application.Play(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Menu", "Play", "MainGame")]
	[InlineData("Menu", "How", "HowTo")]
	[InlineData("HowTo", "Back", "Menu")]
	public void ButtonShowsItsPressedSpriteThenLoadsItsLevel(string level, string button, string next)
	{
		Application.LoadLevel(level);
		Tap(button);
		Assert.Equal(button + " pressed", Get<SpriteRenderer>(button).sprite.name);
		Application.Play(0.45f);
		Assert.Equal(level, Application.loadedLevelName);
		Application.Play(0.1f);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Menu", "Play", 2)]
	[InlineData("HowTo", "Back", 1)]
	[InlineData("MainGame", "Left", 3)]
	public void EachButtonForwardsATouchThatBeginsOnAnObject(string level, string button, int buttons)
	{
		Application.LoadLevel(level);
		var target = GameObject.Find(button);
		var receiver = target.AddComponent<Receiver>();
		// A Moved touch at the button's position forwards nothing. The Began one is expected once
		// per active button: two on Menu, one on HowTo and three in MainGame, where again and menu
		// are hidden.
		Input.touches.Add(new Touch { phase = TouchPhase.Moved, position = target.transform.position });
		Application.Play(0.01f);
		Assert.Equal(0, receiver.received);
		Input.touches[0] = new Touch { phase = TouchPhase.Began, position = target.transform.position };
		Application.Play(0.01f);
		Assert.Equal(buttons, receiver.received);
	}

	[Fact]
	public void TouchThatBeginsOnAButtonTapsIt()
	{
		Application.LoadLevel("Menu");
		Input.touches.Add(new Touch { phase = TouchPhase.Began, position = GameObject.Find("Play").transform.position });
		Application.Play(0.01f);
		Input.touches.Clear();
		Application.Play(0.5f);
		Assert.Equal("MainGame", Application.loadedLevelName);
		Input.touches.Add(new Touch { phase = TouchPhase.Began, position = GameObject.Find("Right").transform.position });
		Application.Play(0.02f);
		Assert.Equal("R", GameObject.Find("Player").tag);
	}

	[Fact]
	public void TapOnTheDodgingButtonDuringTheWindUpScores()
	{
		Application.LoadLevel("MainGame");
		var player = GameObject.Find("Player");
		var button = WindUp();
		Tap(button);
		Application.Play(0.05f);
		Assert.Equal(button.Substring(0, 1), player.tag);
		Assert.Equal("player " + button.ToLower(), Get<SpriteRenderer>("Player").sprite.name);
		Application.Play(0.75f);
		Assert.Equal("1", Get<GUIText>("score").text);
		Assert.Equal("1", Get<m>("enemy").guiScore2.text);
		Assert.Equal("U", player.tag);
	}

	[Theory]
	[InlineData(0, true, 1)]
	[InlineData(5, false, 5)]
	public void MissEndsTheStabsAndSavesOnlyABetterScore(int saved, bool wrongTap, int best)
	{
		// With 0 saved, a wrong tap after one dodge saves 1. With 5 saved and no tap, the score of
		// 1 leaves 5 in place.
		PlayerPrefs.SetInt("highScore", saved);
		Application.LoadLevel("MainGame");
		var stabs = Get<m>("enemy");
		Tap(WindUp());
		Application.Play(0.8f);
		var button = WindUp();
		if (wrongTap) Tap(button == "Down" ? "Left" : "Down");
		Application.Play(0.8f);
		Assert.Equal("KO", GameObject.Find("Player").tag);
		Assert.False(stabs.enabled);
		Assert.False(Get<CheckDeath>("enemy").enabled);
		Assert.Equal(best, PlayerPrefs.GetInt("highScore"));
		// An unchanged sprite a second later shows that the stabs have stopped.
		var stab = Get<SpriteRenderer>("enemy").sprite;
		Application.Play(1f);
		Assert.Same(stab, Get<SpriteRenderer>("enemy").sprite);
	}

	[Fact]
	public void ButtonsMoveThePlayerOnlyFromU()
	{
		Application.LoadLevel("MainGame");
		var player = GameObject.Find("Player");
		foreach (var tag in new[] { "L", "KO" })
			foreach (var button in new[] { "Left", "Right", "Down" })
			{
				player.tag = tag;
				Tap(button);
				Assert.Equal(tag, player.tag);
			}
	}

	[Fact]
	public void MissShowsTheGameOverScreenAndAgainStartsANewRound()
	{
		PlayerPrefs.SetInt("highScore", 7);
		Application.LoadLevel("MainGame");
		var gameover = Get<ChechDeath>("enemy").gameover;
		Tap(WindUp());
		Application.Play(0.8f);
		WindUp();
		Application.Play(1.8f);
		Assert.True(gameover.activeSelf);
		Application.Play(0.9f);
		Assert.Equal("1", Get<GUIText>("final score").text);
		Assert.Equal("7", Get<GUIText>("best score").text);
		foreach (var removed in new[] { "score", "Left", "Right", "Down", "enemy" }) Assert.Null(GameObject.Find(removed));
		// The shown again button is a clone, named with the (Clone) suffix that Instantiate adds.
		Tap("again(Clone)");
		Application.Play(0.55f);
		Assert.NotNull(GameObject.Find("enemy"));
		Assert.Equal("U", GameObject.Find("Player").tag);
	}
}
