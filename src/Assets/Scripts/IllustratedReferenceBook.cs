// 図鑑のページ
public enum IllustratedReferenceBook {
	cat,
	treasure,
	/// <summary>
	/// none is 2, after the pages cat (0) and treasure (1).
	/// </summary>
	none
}
