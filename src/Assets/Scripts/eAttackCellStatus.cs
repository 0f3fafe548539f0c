/// <summary>
/// 防護罩動畫
/// </summary>
public enum eAttackCellStatus {
    /// <summary>
    /// Must match an animator state name. The defense cell plays it.
    /// </summary>
    Run,
}
