/*
 * Keeps the stage index and endless difficulty in a static instance set in Awake; the achievement
 * checks read them.
 */
using UnityEngine;

/// <summary>
/// 戰鬥資料
/// </summary>
public class BattleData : MonoBehaviour {
    public static BattleData instance;

    public int stageIndex;
    public CancerCellMode mode;

    void Awake() {
        instance = this;
    }
}

/// <summary>
/// 無盡模式難度
/// </summary>
public enum CancerCellMode {
    Classic,
    Hard,
    Hell,
}
