// 60fpsを1としたフレームレート（フレームは1/frameRateずつ数える）
public class _FPS {

	public const float baseRate = 60;	//基準のfps
	/// <summary>
	/// At 1, counters that add 1/frameRate per Update gain one on each call.
	/// </summary>
	public const float frameRate = 1;
}
