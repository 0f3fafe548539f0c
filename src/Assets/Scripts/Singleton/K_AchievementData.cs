/// <summary>
/// 成就
/// </summary>
public enum eAchievement {
    Ice,
    Fire,
    Wood,
    Light,
    Dark,
    Stage,
    Classic,
    Hard,
    Hell,
}

/// <summary>
/// 成就資料
/// </summary>
public struct K_SAchievement {
    /// <summary>
    /// Google Play 成就 id
    /// </summary>
    public string id;

    /// <summary>
    /// 達成條件
    /// </summary>
    public int value;
}

/// <summary>
/// 成就表
/// </summary>
public static class K_AchievementData {
    // 真正的 Google Play 成就 id 不明, 先用代替的名稱
    static readonly K_SAchievement[] mData = {
        new K_SAchievement { id = "achievement_ice", value = 3 },
        new K_SAchievement { id = "achievement_fire", value = 3 },
        new K_SAchievement { id = "achievement_wood", value = 1000 },
        new K_SAchievement { id = "achievement_light", value = 3 },
        new K_SAchievement { id = "achievement_dark", value = 5 },
        new K_SAchievement { id = "achievement_stage", value = 10 },
        new K_SAchievement { id = "achievement_classic", value = 30 },
        new K_SAchievement { id = "achievement_hard", value = 20 },
        new K_SAchievement { id = "achievement_hell", value = 10 },
    };

    /// <summary>
    /// value is the threshold. The tests reach Stage with stageIndex 9 and Wood with a 1000-hp
    /// cell.
    /// </summary>
    public static K_SAchievement GetData(eAchievement value) {
        // The enum value is the index, so rows must stay in eAchievement order: Ice is row 0, Hell
        // row 8.
        return mData[(int)value];
    }
}
