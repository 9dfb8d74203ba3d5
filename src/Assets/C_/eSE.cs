// ボタンのSE番号
public enum eSE {
	/// <summary>
	/// Set explicitly, so reordering the members changes neither value.
	/// </summary>
	back = 10,
	change = 11
}
