// スプライトシートのコマ
public class Animation_Index {
	/// <summary>
	/// A const: callers compile in 0, so changing it needs recompiling them.
	/// </summary>
	public const byte STOP = 0;
}
