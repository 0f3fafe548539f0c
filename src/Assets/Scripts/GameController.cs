using UnityEngine;

/// <summary>
/// 遊戲控制
/// </summary>
public class GameController : MonoBehaviour {
    public static GameController instance;

    /// <summary>
    /// 各屬性技能值 (冰: 最多冰凍回合)
    /// </summary>
    public int[] cellSkills;

    /// <summary>
    /// 各屬性防護罩圖
    /// </summary>
    public Sprite[] blockSprites;

    void Awake() {
        // The last Awake wins the static instance.
        instance = this;
    }

    public int GetCellSkill(int index) {
        return cellSkills[index];
    }

    public Sprite GetBlockSprite(CellAttributes value) {
        // The array needs a sprite for every attribute value passed in.
        return blockSprites[(int)value];
    }
}
