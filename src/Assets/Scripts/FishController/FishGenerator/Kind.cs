// 魚の種類（ドロップ表の行）
public class Kind
{
    /// <summary>
    /// A const byte: callers compile in the value 2.
    /// </summary>
    public const byte fast = 2;
}
