// 経験値ゲージの拡大縮小
public enum expGaugeState
{
    /// <summary>
    /// scaleUp is the first value, so an unassigned field of this type holds it by default.
    /// </summary>
    scaleUp,
    scaleDown
}
