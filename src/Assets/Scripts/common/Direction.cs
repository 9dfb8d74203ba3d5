// 画面外判定の方向
public enum Direction {
	left,
	right,
	up,
	down,
	/// <summary>
	/// num is 4, the number of directions above it.
	/// </summary>
	num
}
