// 進化段階ごとのボス
public enum BossType
{
    /// <summary>
    /// none is 0; boss1 through boss6 are 1 through 6.
    /// </summary>
    none,
    boss1,
    boss2,
    boss3,
    boss4,
    boss5,
    boss6
}
