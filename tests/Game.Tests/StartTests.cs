using Xunit;

public class StartTests
{
	// job 1: a new save starts the opening; a saved game after the tutorial starts normal play
	[Fact]
	public void NewSaveOpensWithTheOpeningAndASavedGameGoesOn()
	{
		Play.Start();
		Play.Run("frames 2");
		Assert.Equal(progress.angie, UnityEngine.GameObject.Find("GameController").GetComponent<CProgressController>().nowState);
		Assert.NotNull(UnityEngine.GameObject.Find("prefOpening(Clone)"));

		Play.StartAfterTutorial("level", 3, "money", 50);
		Play.Run("frames 2");
		Assert.Equal(progress.afterEnding, UnityEngine.GameObject.Find("GameController").GetComponent<CProgressController>().nowState);
		Assert.Equal(3, CSaveData.data.level);
		Assert.Equal(50, CSaveData.data.money);
		Assert.Null(UnityEngine.GameObject.Find("prefOpening(Clone)"));
	}
}
