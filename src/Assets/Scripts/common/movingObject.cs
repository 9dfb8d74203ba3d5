// CScreen.CheckScreenOutの結果の番号
public class movingObject
{
    /// <summary>
    /// Zero is the result that has no direction.
    /// </summary>
    public const int top = 0;                       //方向なしの結果
    /// <summary>
    /// Takes the value of Direction.left, so changing that enum changes this result too.
    /// </summary>
    public const int left = (int)Direction.left;    //方向ありの結果
}
