using UnityEngine;
using Xunit;

// The engine's scene is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	GameManager m_manager;

	public GameTests ()
	{
		PlayerPrefs.SetInt("highScore", 5);
		Program.BuildScene();
		m_manager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	static void Step (int frames)
	{
		for (int i = 0; i < frames; i++) Scene.Frame(1f / 60);
	}

	static string Text (string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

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
		Assert.InRange(bubble.y, 338, 340);
	}
}
