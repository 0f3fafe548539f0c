/// <summary>
/// 珠子屬性
/// </summary>
public enum CellAttributes {
    /// <summary>
    /// The order matters: the values index cellSkills and blockSprites, with Ice at 0.
    /// </summary>
    Ice,
    Fire,
    Wood,
    Light,
    Dark,
    Non,
}
