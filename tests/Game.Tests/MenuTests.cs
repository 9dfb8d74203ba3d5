// Menus and HUD after the tutorial: book, restart, items, shop, Twitter, sound, HUD, debug buttons, save and load.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from Play.StartAfterTutorial with pairs of save keys and values, then drives
/// the game with Play.Run scripts of frames, clicks, touches and look. The assertions read
/// CSaveData.data, objects found by name or tag, and the text that Run returns, which holds sound
/// lines, OpenURL lines and look listings.
/// </summary>
public class MenuTests
{
	static GameObject gc { get { return GameObject.Find("GameController"); } }

	// the active button that sends functionName
	static GameObject Button(string functionName)
	{
		// Inactive buttons are skipped, so a window's buttons count only while that window is
		// shown. The first match in FindObjectsOfType order is returned.
		foreach (UIButtonMessage b in Object.FindObjectsOfType(typeof(UIButtonMessage)))
			if (b.functionName == functionName && b.gameObject.activeInHierarchy) return b.gameObject;
		// Null means no shown button sends that name, which is how the book test tells an open
		// book from a closed one.
		return null;
	}

	[Fact]
	public void BookPicksAnOwnedCatStepsOverOwnedCatsAndCloses()
	{
		// Cats 3 and 7 are owned, so the detail paging below moves between owned cats: Next from 3
		// gives 7, Next from 7 gives 0, and Prev from 0 gives 7 again.
		Play.StartAfterTutorial("catGetFlg3", true, "catGetFlg7", true);
		Play.Run("frames 10\nclick IllustratedReferenceBookButton\nframes 2");
		// Opening the book stops time, and closing it at the end of the test brings timeScale back
		// to 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Button("m18"));

		Play.Run("click prefWindow(Clone) 2");	// m1, a cat not had yet: its window does not answer
		Assert.Null(GameObject.Find("prefDetail(Clone)"));

		// A window's number is one above its cat's index, so window 4 opens the detail of cat 3.
		Play.Run("click prefWindow(Clone) 4");
		UILabel description = GameObject.Find("prefDetail(Clone)/Camera/Anchor/descriptionLabel").GetComponent<UILabel>();
		Assert.Contains(CIllustratedReferencebookDetailGenerator.Description[3], description.text);
		Play.Run("click NextButton");
		Assert.Equal(7, CIllustratedReferenceBookController.index);
		Play.Run("click NextButton");
		Assert.Equal(0, CIllustratedReferenceBookController.index);
		Play.Run("click PrevButton");
		Assert.Contains(CIllustratedReferencebookDetailGenerator.Description[7], description.text);
		// Showing a cat's detail sets its illustratedReferenceBookFlg, so both cats paged to here
		// have it.
		Assert.True(CSaveData.data.illustratedReferenceBookFlg[3] && CSaveData.data.illustratedReferenceBookFlg[7]);

		// Back closes only the detail and leaves the book open, so the list's buttons are found
		// again. The next click on the book button closes the book.
		Play.Run("click BackButton\nframes 2");
		Assert.Null(GameObject.Find("prefDetail(Clone)"));
		Assert.NotNull(Button("m3"));
		Play.Run("click IllustratedReferenceBookButton\nframes 2");
		Assert.Null(Button("m3"));
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.Find("ExpLabel"));
	}

	[Fact]
	public void RestartNoClosesYesResetsTheCatAndClearsTheField()
	{
		// A final form with the boss on the field and 30 coins: Yes must clear the cat and the
		// boss but keep the money.
		Play.StartAfterTutorial("level", 9, "evolutionState", 12, "status1", 40, "exp", 50, "attackPoint", 4, "bossAppearFlg", true, "money", 30);
		Play.Run("frames 30");
		Assert.NotNull(GameObject.FindWithTag("boss"));
		Play.Run("click prefRestartButton(Clone)\nframes 2");
		Assert.NotNull(GameObject.FindWithTag("restartWindow"));
		string output = Play.Run("click TwitterButton");	// the other buttons wait while the window is open
		Assert.DoesNotContain("OpenURL", output);

		// No only closes the window, and the save still holds level 9.
		Play.Run("click RestartNoButton\nframes 2");
		Assert.Null(GameObject.FindWithTag("restartWindow"));
		Assert.Equal(9, CSaveData.data.level);

		// Yes zeroes level, form, status1, exp and attackPoint, drops the boss, sets progress to
		// afterEnding and resets the exp label to 0 / 12.
		Play.Run("click prefRestartButton(Clone)\nframes 2\nclick RestartYesButton\nframes 5");
		SaveData d = CSaveData.data;
		Assert.Equal(new int[] { 0, 0, 0, 0, 0 }, new int[] { d.level, d.evolutionState, d.status1, d.exp, d.attackPoint });
		Assert.False(d.bossAppearFlg);
		Assert.Null(GameObject.FindWithTag("boss"));
		Assert.Equal(30, d.money);
		Assert.Equal(progress.afterEnding, gc.GetComponent<CProgressController>().nowState);
		Assert.Equal("[000000]0 / 12", GameObject.Find("ExpLabel/Camera/Anchor/Panel/Label").GetComponent<UILabel>().text);
	}

	// the item buttons show their counts and use the item
	[Fact]
	public void ItemButtonUsesTheItemOnceAtATimeAndNotWithoutOne()
	{
		// prefItemButton1 uses item 0 and prefItemButton2 uses item 1, so this save gives the
		// first button one use and the second twelve.
		Play.StartAfterTutorial("itemNum0", 1, "itemNum1", 12);
		Play.Run("frames 10");
		CButtonController buttons = gc.GetComponent<CButtonController>();
		Assert.Equal(2, buttons.itemButton.Length);
		// look lists objects with their position and sprite name, which is how the counts on the
		// buttons are checked.
		Assert.Contains("(-100, -200, -53) sprite imgNum_n1", Play.Run("look"));

		Play.Run("click prefItemButton1(Clone)\nclick prefItemButton1(Clone)");	// the second waits for the first
		Assert.Equal(0, CSaveData.data.itemNum[0]);
		// Item 0 sets status1 to 30 and status2 to -1, and PressAbleFlg stays false until its
		// effect has played out.
		Assert.Equal(30, CSaveData.data.status1);
		Assert.Equal(-1, CSaveData.data.status2);
		Assert.False(buttons.PressAbleFlg);
		// The effect plays in timed steps: a heart after 80 frames, then the item sprite flies,
		// then the count sprite floats off. About 600 frames later the buttons unlock and the
		// status board shows.
		Play.Run("frames 80");
		Assert.NotNull(GameObject.Find("prefHeart(Clone)"));
		Transform item = GameObject.Find("prefItemSprite1(Clone)").transform;
		Play.Run("frames 55");
		Assert.True(item.localPosition.x > -3 && item.localPosition.y < -195);	// the item flies on to the curve's end point
		Assert.Contains("Panel/prefNumberSprite(Clone) (-100, -169, -50) sprite imgNum_n1", Play.Run("frames 15\nlook"));	// one used, floating up
		Play.Run("frames 580");
		Assert.True(buttons.PressAbleFlg);
		Assert.NotNull(GameObject.Find("prefStatusBoard(Clone)"));
		Assert.DoesNotContain("imgNum_n1", Play.Run("look"));	// and gone
		Assert.Equal("Kind 30\nCheerful -1", GameObject.Find("statusDisplay/Camera/Anchor/Panel/statusLabel").GetComponent<UILabel>().text);

		Play.Run("click prefItemButton1(Clone)");	// none left
		Assert.Equal(30, CSaveData.data.status1);
		Assert.True(buttons.PressAbleFlg);
		// Item 1 had 12 uses, so one use leaves 11, and it sets status2 to 2.
		Play.Run("click prefItemButton2(Clone)");
		Assert.Equal(11, CSaveData.data.itemNum[1]);
		Assert.Equal(2, CSaveData.data.status2);
	}

	// a refusal, then the shop's offers are back and buying works
	[Fact]
	public void ShopRefusesWithoutCoinsThenSellsWithEnough()
	{
		// 50 coins are enough for the 10-coin chicken but not for the 100-coin offer behind the
		// second purchase button.
		Play.StartAfterTutorial("money", 50, "itemNum1", 3);
		CShopGenerator shop = gc.GetComponent<CShopGenerator>();
		Play.Run("frames 10\ncall GameController CShopGenerator Appear\nframes 120");
		Play.Run("click purchaseButton 2");	// 100 coins
		Assert.Contains("コインがたりません", Play.Run("look"));
		// The refusal message hides the shop frames. The touch below dismisses it, and then every
		// frame's purchase button is shown again.
		Assert.False(shop.shopFrame[0].activeInHierarchy);

		Play.Run("touch 100 100\nrelease\nframes 120");
		for (int i = 0; i < CShopGenerator.shopFrameNum; i++) Assert.True(shop.shopFrame[i].transform.FindChild("purchaseButton").gameObject.activeInHierarchy);
		// A refused purchase takes no coins.
		Assert.Equal(50, CSaveData.data.money);

		Play.Run("click purchaseButton 3\nframes 200\nclick prefYesButton(Clone)\nframes 2");	// 10 coins for one chicken
		// The purchase takes 50 down to 40 coins and item 1 up from 3 to 4.
		Assert.Equal(40, CSaveData.data.money);
		Assert.Equal(4, CSaveData.data.itemNum[1]);
		Assert.Contains("かいました", Play.Run("look"));
	}

	[Fact]
	public void TwitterButtonOpensTheTweet()
	{
		Play.StartAfterTutorial();
		string output = Play.Run("frames 10\nclick TwitterButton");
		// The tweet opens through OpenURL, which the run prints. Its text is percent-encoded
		// UTF-8.
		Assert.Contains("OpenURL: https://twitter.com/intent/tweet?&text=", output);
		Assert.Contains("%23%e3%81%ad%e3%81%93", output);	// #ねこ...
	}

	[Fact]
	public void MusicFollowsTheSituationAndTheSoundButtonMutes()
	{
		Play.StartAfterTutorial();
		// bgm_002 plays in normal play and bgm_001 once fever starts. A save with a final form and
		// the boss present plays bgm_003.
		Assert.Contains("play Sound/bgm_002", Play.Run("frames 5"));
		gc.GetComponent<CFeverModeController>().feverStartFlg = true;
		Assert.Contains("play Sound/bgm_001", Play.Run("frames 5"));

		Play.StartAfterTutorial("level", 9, "evolutionState", 12, "bossAppearFlg", true);
		Assert.Contains("play Sound/bgm_003", Play.Run("frames 5"));
		// The sound button pauses the music and also mutes sound effects such as the button's
		// se_011. A second press plays the music on and lets the effects sound again.
		Assert.Contains("pause Sound/bgm_003", Play.Run("click SoundButton"));
		Assert.DoesNotContain("se_011", Play.Run("click TwitterButton"));
		Assert.Contains("play Sound/bgm_003", Play.Run("click SoundButton"));
		Assert.Contains("se_011", Play.Run("click TwitterButton"));
	}

	[Fact]
	public void HudShowsExpLevelCompletionAndStatus()
	{
		// At level 2 the label reads exp out of 30, and the level sprite shows one above the saved
		// level, Lv3.
		Play.StartAfterTutorial("level", 2, "exp", 6, "status1", 50, "catGetFlg1", true);
		Play.Run("frames 200");
		Assert.Equal("[000000]6 / 30", GameObject.Find("ExpLabel/Camera/Anchor/Panel/Label").GetComponent<UILabel>().text);
		Assert.Equal(40f, GameObject.Find("ExpGauge/Camera/Anchor/PanelGauge/Sprite (imgGauge)").transform.localScale.x, 1);
		Assert.Equal("Lv3", GameObject.Find("levelDisplay/Camera/Anchor/Panel/Sprite").GetComponent<UISprite>().spriteName);
		Assert.Equal(75f, GameObject.Find("statusDisplay/Camera/Anchor/Panel/gaugeLeft").transform.localScale.x, 1);
		UISprite[] rate = GameObject.Find("complete").GetComponent<CCompleteRateDisplay>().NumberTexture.GetComponentsInChildren<UISprite>();
		Assert.Equal("imgNum_n1 imgNum_n0", rate[0].spriteName + " " + rate[1].spriteName);	// 2 of 19 cats: 10 %
	}

	[Fact]
	public void DebugButtonsGiveAllCatsStartTheEndingAndClearTheSave()
	{
		Play.StartAfterTutorial("level", 5);
		// DebugButton1 sets every catGetFlg. DebugButton3 moves the cat to form 16 and starts the
		// ending.
		Play.Run("frames 10\nclick DebugButton1");
		Assert.DoesNotContain(false, CSaveData.data.catGetFlg);
		Play.Run("click DebugButton3\nframes 100");
		Assert.Equal(16, CSaveData.data.evolutionState);
		Assert.NotNull(GameObject.Find("prefEnding(Clone)"));

		Play.StartAfterTutorial("level", 5, "money", 70);
		// DebugButton4 clears the save, including money and progressFlg, and asks the engine to
		// quit.
		Play.Run("frames 10\nclick DebugButton4\nframes 10");
		Assert.True(Engine.QuitRequested);
		Assert.Equal(0, CSaveData.data.money);
		Assert.False(CSaveData.data.progressFlg[0]);
	}

	[Fact]
	public void ALevelUpIsSavedAndComesBackAtTheNextStart()
	{
		// Level 0 needs 12 exp, as the restart test's 0 / 12 label shows, so any exp from this
		// seeded flight takes 11 past it to level 1.
		Play.StartAfterTutorial("exp", 11, "money", 50, "itemNum1", 7);
		Random.seed = 3;
		Play.Run("frames 10\ntouch 320 480\ndrag 300 200\nframes 20\nrelease\nframes 1500\nquit");
		Assert.Equal(1, CSaveData.data.level);

		Scene.Build();	// the same save folder
		Play.Run("frames 5");
		// Level, money and items come back from the saved file, and progress resumes at
		// afterEnding.
		Assert.Equal(1, CSaveData.data.level);
		Assert.Equal(50, CSaveData.data.money);
		Assert.Equal(7, CSaveData.data.itemNum[1]);
		Assert.Equal(progress.afterEnding, gc.GetComponent<CProgressController>().nowState);
		Assert.Equal("Lv2", GameObject.Find("levelDisplay/Camera/Anchor/Panel/Sprite").GetComponent<UISprite>().spriteName);
	}
}
