// ボタンが開くウィンドウ
public enum Button {
	IllustratedReferenceBook,
	/// <summary>
	/// ButtonNum is 1, the count of windows listed above it.
	/// </summary>
	ButtonNum
}
