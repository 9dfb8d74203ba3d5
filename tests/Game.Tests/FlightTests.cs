using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FlightTests
{
	static GameObject player { get { return GameObject.Find("player"); } }
	static CPlayer cat { get { return player.GetComponent<CPlayer>(); } }
	static int fishCount { get { return GameObject.FindGameObjectsWithTag("fish").Length; } }

	// the drop generator puts kind (0 coin, 3 item1, 4 item2) where the cat is
	static void DropOnCat(int kind, int num)
	{
		GameObject.Find("GameController").GetComponent<CDropGeneratorGenerator>().GenerateDropGenerator(player.transform.position, num, kind, 0);
	}

	// pulled down the cat follows the finger (touch), let go it flies up
	[Fact]
	public void PulledAndLetGoTheCatFlies()
	{
		Play.StartAfterTutorial();
		Play.Run("frames 30\ntouch 320 480\ndrag 320 200\nframes 20");
		Assert.Equal(PlayerState.touch, cat.state);
		Assert.True(player.transform.position.y < -15);
		Vector3 end = GameObject.Find("rubberGenerator").GetComponent<CLineRenderer>().VerticesList[^1];
		// Allows a gap of up to 30% of the cat's height.
		Assert.True(new Vector2(end.x - player.transform.position.x, end.y - player.transform.position.y).magnitude < player.transform.localScale.y * 0.3f);	// the rubber's curve ends at the cat
		// Read before release, so the flight itself must add more than 10.
		float length = CSaveData.data.migrationLength;
		Play.Run("release\nframes 8");
		Assert.True(cat.state == PlayerState.moveRight || cat.state == PlayerState.moveLeft);
		Assert.True(cat.flyingFlg && player.rigidbody.velocity.y > 30);
		Assert.True(CSaveData.data.migrationLength > length + 10);
		Assert.Equal(-2f, player.transform.position.z);
	}

	// a touch on the cat above the nail does not grab it
	[Fact]
	public void TouchAboveTheNailDoesNotGrab()
	{
		Play.StartAfterTutorial();
		Play.Run("frames 30\ntouch 320 480\ndrag 320 200\nframes 20\nrelease");
		// Steps one frame at a time, for at most 60 frames, until the cat is above y 22.
		for (int i = 0; i < 60 && player.transform.position.y < 22; i++) Play.Run("frames 1");
		Vector3 p = Camera.main.WorldToScreenPoint(player.transform.position);
		// Makes sure the touch point really is above the nail, so the test cannot pass by touching
		// below it.
		Assert.True(Camera.main.ScreenToWorldPoint(p).y > GameObject.Find("mainNail").transform.position.y);
		Play.Run("touch " + (int)p.x + " " + (int)p.y + "\ndrag " + (int)p.x + " 100\nframes 3");
		Assert.False(GameObject.FindWithTag("dragCollider").GetComponent<DragScript>().IsDrag);
		Assert.NotEqual(PlayerState.touch, cat.state);
	}

	// a fish in the flight path is eaten: combo, attack point, hit pause, exp, drops, effect
	[Fact]
	public void FlyingCatEatsAFish()
	{
		Play.StartAfterTutorial();
		Play.Run("frames 30\ntouch 320 480\ndrag 320 200\nframes 20");
		int before = fishCount;
		// In the flight path, at z -2 like the flying cat.
		GameObject.FindGameObjectsWithTag("fish")[0].transform.position = new Vector3(0, 25, -2);
		Play.Run("release");
		// The hit pause sets timeScale to 0, and the loop stops on the first frame where it does.
		for (int i = 0; i < 60 && Time.timeScale > 0; i++) Play.Run("frames 1");
		Assert.Equal(PlayerState.eat, cat.state);
		Assert.Equal(1, cat.ComboCount);
		// One fish gives 10 attack points and 10 exp.
		Assert.Equal(10, CSaveData.data.attackPoint);
		Assert.Equal(10, CSaveData.data.exp);
		// One more frame for the eaten fish to be removed.
		Play.Run("frames 1");
		Assert.Equal(before - 1, fishCount);
		Assert.NotNull(GameObject.Find("prefDropGenerator(Clone)"));
		Play.Run("frames 40");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(GameObject.Find("prefBoneEffect(Clone)") != null || GameObject.Find("prefFishBoneEffect(Clone)") != null);
	}

	// an eaten fish comes back only when its time has passed (the first place after 5 seconds)
	[Fact]
	public void FishComeBackAfterTheirTime()
	{
		long now = DateTime.Now.Ticks;
		object[] save = new object[4 * CFishGenerateController.maxFishNum];
		for (int i = 0; i < CFishGenerateController.maxFishNum; i++)
		{
			// Four save entries per fish (a time key and value, a flag key and value). Only fish 0
			// is set 6 seconds in the past, past its 5 seconds, so exactly one fish comes back.
			save[4 * i] = "fishAppearTime" + i; save[4 * i + 1] = (i == 0 ? now - 6 * TimeSpan.TicksPerSecond : now).ToString();
			save[4 * i + 2] = "fishAppearFlg" + i; save[4 * i + 3] = false;
		}
		Play.StartAfterTutorial(save);
		Play.Run("frames 30");
		Assert.Equal(1, fishCount);
		Assert.True(CSaveData.data.fishAppearFlg[0]);
	}

	// items change status1 with its text and give exp, coins give exp; the cat comments
	[Fact]
	public void PickedUpItemsAndCoins()
	{
		Play.StartAfterTutorial("level", 5, "exp", 0, "evolutionState", 1);
		UnityEngine.Random.seed = 5;
		bool comment = false;
		// Two item1 drops, one item2 drop, then a coin.
		foreach (int kind in new int[] { 3, 3, 4, 0 })
		{
			Play.Run("frames 10");
			DropOnCat(kind, 1);
			// Checked every 10 frames, since the comment panel empties again later.
			for (int i = 0; i < 6; i++) { Play.Run("frames 10"); comment |= GameObject.Find("CatCommentPanel").transform.childCount > 0; }
		}
		Assert.Equal(10, CSaveData.data.status1);
		Assert.Equal(4, CSaveData.data.exp);
		Assert.StartsWith("Kind 10", GameObject.Find("statusDisplay/Camera/Anchor/Panel/statusLabel").GetComponent<UILabel>().text);
		Assert.True(comment);
	}

	// status1 stays within -100..100
	[Fact]
	public void StatusIsClamped()
	{
		foreach (int kind in new int[] { 3, 4 })
		{
			// Starts 5 short of the bound, so one item would pass it without the clamp.
			Play.StartAfterTutorial("level", 5, "exp", 0, "status1", kind == 3 ? 95 : -95);
			Play.Run("frames 10");
			DropOnCat(kind, 1);
			Play.Run("frames 60");
			Assert.Equal(kind == 3 ? 100 : -100, CSaveData.data.status1);
		}
	}

	// the exp that fills the level evolves the cat by status1; form, size, material, book and save follow
	[Fact]
	public void LevelUpEvolvesByStatus()
	{
		foreach (int status in new int[] { -20, 40 })
		{
			// At level 1, 19 exp plus one coin fills the level. Status below 0 gives form 2,
			// otherwise form 3.
			Play.StartAfterTutorial("level", 1, "exp", 19, "evolutionState", 1, "status1", status);
			Play.Run("frames 10");
			DropOnCat(0, 1);
			Play.Run("frames 400");
			int form = status < 0 ? 2 : 3;
			Assert.Equal(2, CSaveData.data.level);
			Assert.Equal(form, CSaveData.data.evolutionState);
			Assert.True(CSaveData.data.catGetFlg[form]);
			Assert.Equal(0, CSaveData.data.exp);
			Assert.Equal(form.ToString(), player.renderer.material.name);
			Assert.Equal(10f, player.transform.localScale.x);
			// Reads the file itself to prove the save was written, not only held in memory.
			string file = File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("GAME_DATA_DIR"), "playerprefs.txt"));
			Assert.Contains("evolutionState\t" + form, file);
			Assert.Contains("level\t2", file);
		}
	}

	// evolving into a final form brings its boss at full hp, and saves it so
	[Fact]
	public void FinalFormBringsTheBoss()
	{
		// Form 7 with status1 10 evolves into 12. bossHp 30 must be reset to full.
		Play.StartAfterTutorial("level", 4, "exp", 59, "evolutionState", 7, "status1", 10, "bossHp", 30);
		Play.Run("frames 10");
		Assert.Null(GameObject.FindWithTag("boss"));
		DropOnCat(0, 1);
		Play.Run("frames 400");
		Assert.Equal(12, CSaveData.data.evolutionState);
		Assert.True(CSaveData.data.bossAppearFlg);
		Assert.NotNull(GameObject.FindWithTag("boss"));
		Assert.Equal(100, CSaveData.data.bossHp);
		PreviewLabs.PlayerPrefs.Reload();	// the level-up save holds the new boss at full hp
		Assert.Equal(100, PreviewLabs.PlayerPrefs.GetInt("bossHp"));
		Assert.True(PreviewLabs.PlayerPrefs.GetBool("bossAppearFlg"));
	}

	// a final form does not level up; its exp stops at the table's value
	[Fact]
	public void FinalFormDoesNotLevelUp()
	{
		Play.StartAfterTutorial("level", 4, "exp", 59, "evolutionState", 12);
		Play.Run("frames 10");
		DropOnCat(0, 2);
		Play.Run("frames 400");
		Assert.Equal(4, CSaveData.data.level);
		Assert.Equal(12, CSaveData.data.evolutionState);
		// Two coins from 59 give 60, not 61, so the exp stops at the table's value.
		Assert.Equal(60, CSaveData.data.exp);
		Assert.Equal(1f, Time.timeScale);
	}

	// the fish, exp and size tables are read whole, with a blank line between their rows too
	[Fact]
	public void TablesAreReadPastBlankLines()
	{
		Play.StartAfterTutorial();
		GameObject gc = GameObject.Find("GameController");
		string[] names = { "fishData", "expTable", "playerSizeTable" };
		Component[] readers = { gc.GetComponent<CFishDataReader>(), gc.GetComponent<CExpTableReader>(), player.GetComponent<CPlayerSizeTableReader>() };
		for (int i = 0; i < 3; i++)
		{
			TextAsset gap = new TextAsset();
			// Doubles every newline, so a blank line follows each row.
			gap.text = ((TextAsset)Resources.Load(names[i], typeof(TextAsset))).text.Replace("\n", "\n\n");
			// Registered under the same name so the reader loads the text with blank lines.
			Resources.Register(names[i], gap);
			// The size reader reads in Awake and the others in Start. Both are non-public, so they
			// are called by reflection to read again.
			readers[i].GetType().GetMethod(i == 2 ? "Awake" : "Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(readers[i], null);
		}
		CFishDataReader.tagFishData[] fish = (CFishDataReader.tagFishData[])gc.GetComponent<CFishDataReader>().fishList[0];
		// These counts must match the tables without blank lines, so no row was lost or added.
		Assert.Equal(5, fish.Length);
		Assert.Equal(new Vector2(10, 20), fish[4].Pos);
		Assert.Equal(200, gc.GetComponent<CExpController>().ExpTable[9]);
		Assert.Equal(19, player.GetComponent<CPlayerSizeTableReader>().SizeList.Count);
	}
}
