// ドロップの番号（DROP_NUMはドロップなし）
public enum CDrop {
    DROP_NUM = 6,
    /// <summary>
    /// DROP_TYPE_NUM follows DROP_NUM, so it is 7.
    /// </summary>
    DROP_TYPE_NUM
}
