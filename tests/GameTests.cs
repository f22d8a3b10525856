/*
 * xUnit tests play the game through the stub engine: every test builds the scene afresh with a
 * high score of 5 stored in PlayerPrefs, then advances 1/60-second frames. Steer sends each
 * falling bubble into a chosen end slot by pressing the Neuron buttons, and the tests check the
 * life, score and high-score labels, speed-ups, the junction flips, the end-of-round label, the
 * PressPlay fade and the Quit button. Because the scene and the input are static, the tests cannot
 * run in parallel.
 */
using System;
using UnityEngine;
using Xunit;

// The engine's scene is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	GameManager m_manager;

	public GameTests ()
	{
		// The high score is written before the scene is built so the manager starts from 5, and
		// this also rewrites the prefs file in the user's home.
		PlayerPrefs.SetInt("highScore", 5);
		Program.BuildScene();
		m_manager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	public static void Step (int frames)
	{
		// Every frame lasts 1/60 s, so 60 steps make one second.
		for (int i = 0; i < frames; i++) Scene.Frame(1f / 60);
	}

	public static string Text (string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	static bool State (string point) { return GameObject.Find(point).GetComponent<PointData>().m_state; }

	// Flips the junctions with the Neuron buttons, as a player would, to send the coming bubble into a slot
	// of its own type or of another, and waits till it is gone; false when its type has no slot.
	static bool Steer (bool own)
	{
		// Two frames give the manager time to spawn a bubble.
		Step(2);
		GameObject bubble = GameObject.Find("Thing(Clone)");
		string type = bubble.GetComponent<UISprite>().spriteName;
		int slot = 0;
		while (slot < 4 && (GameObject.Find("4" + slot).GetComponent<UISprite>().spriteName == type) != own) slot++;
		for (int row = 1; row <= 3; row++)
			if (State(row + "0") != (slot % 4 >= row)) Input.Press("Neuron" + row);
		// The wait is capped at 600 frames, which is ten seconds.
		for (int i = 0; i < 600 && bubble != null; i++) Step(1);
		Assert.True(bubble == null);
		return slot < 4;
	}

	[Fact]
	public void LetsPlayStartsARound ()
	{
		GameObject.Find("GameManager").SendMessage("LetsPlay");
		Step(2);
		Assert.Equal("3", Text("LifeValue"));
		Assert.Equal("0", Text("ScoreValue"));
		Assert.Equal("5", Text("HighScoreValue"));
		Assert.Equal(new Vector3(-300, 900, 1), GameObject.Find("EndGame").transform.localPosition);
		Vector3 bubble = GameObject.Find("Thing(Clone)").transform.localPosition;
		Assert.Equal(0, bubble.x);
		// The bubble starts at point 00 (y 340) and has fallen at most two frames' worth.
		Assert.InRange(bubble.y, 338, 340);

		// A bubble that misses its own slot costs one life, taking 3 down to 2.
		Steer(false);
		GameObject.Find("GameManager").SendMessage("LetsPlay");
		Step(1);
		Assert.Equal("2", Text("LifeValue"));
	}

	[Fact]
	public void BubblesScoreInTheirOwnSlotAndSpeedUpEveryFiftyPoints ()
	{
		m_manager.LetsPlay();
		while (m_manager.LesPoints < 50)
		{
			Assert.Equal(0.5f, m_manager.Speed, 3);
			// Steer can miss when no slot matches the bubble's type, and a run of misses may end
			// the round, so the round is restarted.
			if (!m_manager.Playing) m_manager.LetsPlay();
			int points = m_manager.LesPoints;
			if (Steer(true)) Assert.Equal(points + 10, m_manager.LesPoints);
		}
		Assert.Equal(0.6f, m_manager.Speed, 3);
		Step(2);
		Assert.NotNull(GameObject.Find("Thing(Clone)"));
	}

	[Fact]
	public void NeuronButtonsFlipTheirJunctionsAndBlocks ()
	{
		string[] junctions = { "10", "20", "21", "30", "31", "32" };
		m_manager.LetsPlay();
		Step(2);
		Input.Press("Neuron1");
		Input.Press("Neuron3");
		Step(1);
		// Neuron1 flips only 10 and Neuron3 flips all of 30, 31 and 32.
		Assert.Equal(new[] { true, false, false, true, true, true }, Array.ConvertAll(junctions, State));
		Input.Press("Neuron2");
		Step(1);
		Assert.Equal(new[] { true, true, true, true, true, true }, Array.ConvertAll(junctions, State));
		Input.Press("Neuron1");
		Step(1);
		// Index 0 is the point's own sprite and index 1 its first active block, so junction 10,
		// now cleared again, must have its LeftBlock inactive.
		Assert.Equal("RightBlock", GameObject.Find("10").GetComponentsInChildren<UISprite>()[1].name);
		Assert.Equal("LeftBlock", GameObject.Find("20").GetComponentsInChildren<UISprite>()[1].name);
	}

	[Fact]
	public void LastMissEndsTheRoundAndSavesAHigherScore ()
	{
		m_manager.LetsPlay();
		while (!Steer(true))
			if (!m_manager.Playing) m_manager.LetsPlay();
		// From 3 lives this makes 4 misses, the last of which ends the round.
		for (int lives = m_manager.LifeValue; lives >= 0; lives--) Steer(false);
		Assert.False(m_manager.Playing);
		Step(1);
		Assert.Equal("0", Text("LifeValue"));
		Assert.Equal("10", Text("HighScoreValue"));
		Assert.Equal(new Vector3(-280, -12, 1), GameObject.Find("EndGame").transform.localPosition);
		Assert.Equal("Score : 10", Text("EndGame"));

		m_manager.LetsPlay();
		for (int lives = 3; lives >= 0; lives--) Steer(false);
		Step(1);
		Assert.Equal("Score : 0", Text("EndGame"));
		Assert.Equal("10", Text("HighScoreValue"));
		// Rebuilding the scene reads the high score back from PlayerPrefs, so 10 survives.
		Program.BuildScene();
		Assert.Equal("10", Text("HighScoreValue"));
	}

	[Fact]
	public void ClignoteFadesOutAndBackIn ()
	{
		UISprite sprite = GameObject.Find("PressPlay").GetComponent<UISprite>();
		// One second of frames fades the sprite nearly out, and the next second brings it back.
		Step(60);
		Assert.InRange(sprite.alpha, 0f, 0.05f);
		Step(60);
		Assert.InRange(sprite.alpha, 0.95f, 1f);
	}

	[Fact]
	public void QuitButtonEndsTheProgram ()
	{
		GameObject.Find("Quit").SendMessage("OnQuitButton");
		Assert.True(Application.quitRequested);
	}
}
