/*
 * Checks three things: scene 0, the loading screen, is still shown after 140 frames; the game has
 * moved to Stage_001 after 160; the loading objects are gone while the race's exist.
 */
using UnityEngine;
using Xunit;

public class EngineTests
{
	[Fact]
	public void LoadingSceneOpensTheRaceAfterThreeSeconds()
	{
		TestGame.Fresh();
		Engine.RegisterScene("Loading", 0, () => new GameObject("Loading").AddComponent<LoadingGame>());
		Engine.RegisterScene("Stage_001", 1, () => new GameObject("Race"));
		Engine.LoadScene(0);
		Engine.Frames(140);
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.Frames(20);
		Assert.Equal("Stage_001", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Loading"));
		Assert.NotNull(GameObject.Find("Race"));
	}
}
