// 背景の種類
public enum eBackGroundType {
	normal,
	rare,
	white,
	other,
	MAX
}

// ChangeBackGroundに渡す背景の番号
public class BackGroundColor {
	/// <summary>
	/// These ints mirror the enum: normal is 0, white is 2.
	/// </summary>
	public const int normal = (int)eBackGroundType.normal;
	public const int white = (int)eBackGroundType.white;
}
