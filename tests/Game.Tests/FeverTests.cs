using PreviewLabs;
using UnityEngine;
using Xunit;

public class FeverTests
{
	/// <summary>
	/// Touches, drags in two steps, holds for 30 frames and lets go: one full pull and launch.
	/// </summary>
	const string Launch = "touch 320 480\ndrag 320 300\ndrag 320 150\nframes 30\nrelease";

	/// <summary>
	/// Looked up on each use, so it reads the controller of the scene that is running now.
	/// </summary>
	static CFeverModeController Fever { get { return GameObject.Find("GameController").GetComponent<CFeverModeController>(); } }
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
	static bool Grabbed() { return GameObject.Find("player").GetComponent<DragScript>().IsDrag; }

	// the rare fish starts fever; coins and stones fall, caught coins are counted, then become exp, and fever ends
	[Fact]
	public void RareFishStartsFeverAndCaughtCoinsBecomeExp()
	{
		Play.StartAfterTutorial();
		// The seed is fixed after the start so spawns and drops repeat the same on every run.
		UnityEngine.Random.seed = 1;
		// The call brings the rare fish at once. The launch after it must start fever within 30
		// frames.
		Play.Run("frames 10\ncall GameController CFishGenerateController RareBackGround\n" + Launch + "\nframes 30");
		Assert.True(Fever.feverFlg);
		Assert.NotNull(GameObject.Find("prefNowMoney(Clone)"));
		int level = CSaveData.data.level, exp = CSaveData.data.exp;

		int coins = 0, stones = 0, most = 0, fishInFever = 0;
		// At most 150 × 20 = 3000 frames, and the loop stops as soon as fever ends.
		for (int i = 0; i < 150 && Fever.feverFlg; i++)
		{
			Play.Run("frames 20");
			// Objects seen in several samples are counted more than once, so only "more than 0" is
			// checked.
			coins += Count("coin");
			stones += Count("stone");
			if (i >= 20) fishInFever += Count("fish");		// the fish have fled by then
			// The peak is kept because getCoinNum is back to 0 once fever ends.
			most = System.Math.Max(most, Fever.getCoinNum);
		}
		Assert.True(coins > 0 && stones > 0);
		Assert.True(most > 0);
		Assert.Equal(0, fishInFever);	// no fish come while fever lasts
		Assert.False(Fever.feverFlg);
		Assert.Equal(0, Fever.getCoinNum);
		// A level-up can lower exp, so either exp grew by at least the peak coin count or the
		// level rose.
		Assert.True(CSaveData.data.level > level || CSaveData.data.exp >= exp + most);
		Assert.Null(GameObject.Find("prefNowMoney(Clone)"));
	}

	// a stone on the cat pauses play and lets go of the cat, no grab until the effect ends; then stones and drops are gone
	[Fact]
	public void StoneHitLetsGoOfTheCatAndClearsTheDrops()
	{
		Play.StartAfterTutorial();
		UnityEngine.Random.seed = 1;
		Play.Run("frames 10\ncall GameController CFishGenerateController RareBackGround\n" + Launch + "\nframes 300");
		Assert.True(Count("coin") > 0);

		// The cat is held when the stone hits, so that letting go can be checked below.
		Play.Run("touch 320 470\ndrag 320 440\ncall GameController CStoneGenerator Generate");
		// Putting the stone on the cat makes the hit happen within 3 frames without aiming.
		GameObject.FindWithTag("stone").transform.position = GameObject.Find("player").transform.position;
		string hit = Play.Run("frames 3");
		Assert.Contains("se_015", hit);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Grabbed());
		// A new touch while the effect runs must not grab the cat.
		Play.Run("release\ntouch 320 470\nframes 2");
		Assert.False(Grabbed());

		Play.Run("release\nframes 200");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Count("coin") + Count("stone") + Count("dropGenerator"));
		Play.Run("frames 300\ntouch 320 470\nframes 2");
		Assert.True(Grabbed());
	}

	// the boss of a final form shows the attack gauge; a pull lets the cat pass through and hurt it, then it bounces;
	// at 0 hp the boss goes and the ending starts
	[Fact]
	public void BossIsHurtOnlyAfterAPullAndItsDeathStartsTheEnding()
	{
		// Final form 12 with the boss out at 100 hp and attack 20.
		Play.StartAfterTutorial("evolutionState", 12, "level", 5, "bossAppearFlg", true, "bossHp", 100, "attackPoint", 20);
		UnityEngine.Random.seed = 1;
		Play.Run("frames 5");
		CBoss boss = GameObject.Find("prefBoss(Clone)").GetComponent<CBoss>();
		GameObject gauge = GameObject.Find("prefAttackGauge(Clone)");
		Assert.Equal(0.4f, gauge.transform.localScale.x, 3);		// attack 20 of 50
		Assert.False(boss.DamageAbleFlg);
		Play.Run("touch 320 480\ndrag 320 300");
		// The boss can take damage only while the cat is pulled.
		Assert.True(boss.DamageAbleFlg);
		string flight = Play.Run("drag 320 150\nframes 30\nrelease\nframes 90");
		Assert.False(boss.DamageAbleFlg);
		Assert.Contains("se_009", flight);		// bounced off on the way back, no second hurt
		// One hit takes attackPoint: 100 - 20 = 80.
		Assert.Equal(80, CSaveData.data.bossHp);
		// The hp gauge width equals the boss hp.
		Assert.Equal(80f, GameObject.Find("bossHpGauge").transform.localScale.x, 3);

		// With 1 hp, a 20 hit must stop at 0, not go below it.
		CSaveData.data.bossHp = 1;
		Play.Run("frames 490\n" + Launch + "\nframes 120");
		Assert.Equal(0, CSaveData.data.bossHp);
		Assert.False(CSaveData.data.bossAppearFlg);
		Assert.Null(GameObject.Find("prefBoss(Clone)"));
		Assert.NotNull(GameObject.Find("prefEnding(Clone)"));
	}

	// the ending, then the true ending; the cat falls, the rubber is rebuilt, play goes on and the game is saved
	[Fact]
	public void EndingsPlayThroughAndPlayGoesOnSaved()
	{
		Play.StartAfterTutorial("evolutionState", 12, "level", 5, "bossAppearFlg", true, "bossHp", 10, "attackPoint", 20);
		Play.Run("frames 5\n" + Launch);
		bool ending = false, trueEnding = false;
		// 60 × 50 = 3000 frames. The flags keep that each ending was seen, since both are gone by
		// the end.
		for (int i = 0; i < 60; i++)
		{
			Play.Run("frames 50");
			ending |= GameObject.Find("prefEnding(Clone)") != null;
			trueEnding |= GameObject.Find("prefEndingTrue(Clone)") != null;
		}
		Assert.True(ending && trueEnding);
		Assert.Null(GameObject.Find("prefEnding(Clone)"));
		Assert.Null(GameObject.Find("prefEndingTrue(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		int pieces = 0;
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform))) if (t.name == "prefRubberPiece(Clone)") pieces++;
		Assert.Equal(8, pieces);
		Assert.InRange(GameObject.Find("player").transform.position.y, -5f, 5f);

		// Reload drops the in-memory copy, so these checks read what was written to the file. The
		// defaults true and -1 make a missing key fail.
		PlayerPrefs.Reload();
		Assert.False(PlayerPrefs.GetBool("bossAppearFlg", true));
		Assert.Equal(0, PlayerPrefs.GetInt("bossHp", -1));
		Play.Run("touch 320 470\nframes 2");
		Assert.True(Grabbed());
	}
}
