using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class StartTests
{
	/// <summary>
	/// Looked up on every use, since a new start replaces the GameController.
	/// </summary>
	static progress Now { get { return GameObject.Find("GameController").GetComponent<CProgressController>().nowState; } }

	// runs frames until done, at most max
	static void Until(Func<bool> done, int max)
	{
		// Checks every 10 frames, so it may run up to 9 frames past the moment done became true.
		// It fails if done is still false after max frames.
		for (int i = 0; i < max && !done(); i += 10) Play.Run("frames 10");
		Assert.True(done());
	}

	// a touch on the cat where it is on the screen
	static string TouchTheCat()
	{
		Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find("player").transform.position);
		// Invariant culture keeps the decimal point a dot whatever the machine's culture, because
		// the command line is split on spaces.
		return string.Format(CultureInfo.InvariantCulture, "touch {0} {1}\n", p.x, p.y);
	}

	// touches the cat, pulls it straight down and lets go
	static void Launch()
	{
		// Screen y grows upward, so 350 then 200 pulls the cat downward.
		Play.Run(TouchTheCat() + "drag 320 350\ndrag 320 200\nframes 30\nrelease");
	}

	// a new save starts the opening; a saved game after the tutorial starts normal play
	[Fact]
	public void NewSaveOpensWithTheOpeningAndASavedGameGoesOn()
	{
		Play.Start();
		Play.Run("frames 2");
		Assert.Equal(progress.angie, GameObject.Find("GameController").GetComponent<CProgressController>().nowState);
		Assert.NotNull(GameObject.Find("prefOpening(Clone)"));

		Play.StartAfterTutorial("level", 3, "money", 50);
		Play.Run("frames 2");
		Assert.Equal(progress.afterEnding, GameObject.Find("GameController").GetComponent<CProgressController>().nowState);
		Assert.Equal(3, CSaveData.data.level);
		Assert.Equal(50, CSaveData.data.money);
		Assert.Null(GameObject.Find("prefOpening(Clone)"));
	}

	// without saveDataFlg the saved values are not read: a new game
	[Fact]
	public void ASaveWithoutItsFlagIsIgnored()
	{
		// The later false replaces the saveDataFlg that Start writes first.
		Play.Start("saveDataFlg", false, "progressFlg0", true, "progressFlg1", true, "level", 3);
		Play.Run("frames 2");
		Assert.Equal(progress.angie, Now);
		Assert.Equal(0, CSaveData.data.level);
	}

	// two comic pages, the title, the camera pans back, then tutorial 1 with its pull guide
	[Fact]
	public void OpeningComicAndTitleLeadIntoTheTutorial()
	{
		Play.Start();
		Play.Run("frames 300");
		Assert.NotNull(GameObject.Find("prefCommic1(Clone)"));
		Play.Run("frames 300");
		Assert.NotNull(GameObject.Find("prefCommic2(Clone)"));
		Play.Run("frames 400");
		Assert.NotNull(GameObject.Find("prefTitle(Clone)"));
		// The camera is panned left while the title shows and comes back to 0 once the tutorial
		// starts.
		Assert.Equal(-120, Camera.main.transform.position.x, 1);
		Assert.Equal(progress.angie, Now);

		Play.Run("frames 600");
		Assert.Equal(progress.tutorial1, Now);
		// progressFlg0 is saved as soon as tutorial 1 begins.
		Assert.True(CSaveData.data.progressFlg[0]);
		Assert.Equal(0, Camera.main.transform.position.x, 1);
		Assert.NotNull(GameObject.FindWithTag("tutorial"));
		Assert.NotNull(GameObject.Find("prefPull(Clone)"));
	}

	// the cat can't be grabbed while the opening plays
	[Fact]
	public void TheCatCannotBePulledDuringTheOpening()
	{
		Play.Start();
		Play.Run("frames 300");
		Play.Run(TouchTheCat() + "drag 200 200\nframes 20");
		Assert.False(GameObject.Find("player").GetComponent<DragScript>().IsDrag);
		Assert.Equal(PlayerState.idle, GameObject.Find("player").GetComponent<CPlayer>().state);
		Play.Run("release");
	}

	// pull, eat the fish and pick up its item, eat the UFO and live the fever, read the explanation: normal play
	[Fact]
	public void TheTutorialEndsInNormalPlay()
	{
		Play.Start();
		Play.Run("frames 1500");
		Launch();
		Assert.Equal(progress.tutorial2, Now);
		Until(() => Now == progress.tutorial3, 2000);
		Assert.True(CSaveData.data.status1 < 0);	// the item picked up
		Launch();
		Until(() => GameObject.Find("prefExplanation(Clone)") != null, 3000);
		Assert.Equal(progress.tutorial4, Now);
		// The game is paused while the explanation is up.
		Assert.Equal(0, Time.timeScale);

		// a touch within 3 seconds does not close the explanation; one after does
		Play.Run("touch 320 900\nrelease\nframes 100");
		Assert.NotNull(GameObject.Find("prefExplanation(Clone)"));
		Play.Run("frames 100\ntouch 320 900\nrelease\nframes 10");
		Assert.Null(GameObject.Find("prefExplanation(Clone)"));
		Assert.Equal(progress.afterEnding, Now);
		Assert.Equal(1, Time.timeScale);
		for (int i = 0; i < 6; i++) Assert.True(CSaveData.data.progressFlg[i]);
		Assert.Null(GameObject.FindWithTag("tutorial"));
		Assert.NotNull(GameObject.Find("prefItemButton1(Clone)"));
	}

	// a UFO that is missed flies off and comes back; the tutorial waits for it
	[Fact]
	public void AMissedUfoComesBack()
	{
		// Three flags put the game straight at tutorial 3, with the UFO already out.
		Play.Start("progressFlg0", true, "progressFlg1", true, "progressFlg2", true);
		Play.Run("frames 2");
		GameObject ufo = GameObject.Find("prefRareFish(Clone)");
		Assert.NotNull(ufo);
		Play.Run("frames 300");
		// Unity's == treats a destroyed object as null even though the reference is still held,
		// which Assert.Null would not.
		Assert.True(ufo == null);
		Assert.NotNull(GameObject.Find("prefRareFish(Clone)"));
		Assert.Equal(progress.tutorial3, Now);
	}
}
