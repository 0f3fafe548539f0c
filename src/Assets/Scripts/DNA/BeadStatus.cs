/// <summary>
/// 珠子狀態
/// </summary>
public enum BeadStatus {
    Idle,
    Enemy,
    Friend,
    /// <summary>
    /// After Attack, a later Enemy no longer takes effect, as the board tests show.
    /// </summary>
    Attack,
    Close,
}
