/*
 * Checks battle results against thresholds read from K_AchievementData and reports each met
 * achievement to K_GPGController with 100. Ice, Fire and Light count cells in a list, and Dark and
 * the victory checks compare a single number. Wood needs WoodStart before an attack and WoodEnd
 * after it.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 遊戲成就控制上傳
/// </summary>
public class AchievementCtrl {
    CancerCellBase mCurrentCancerCellBase;
    bool mIsCurrentEnable;

    /// <summary>
    /// 冰凍成就
    /// </summary>
    public void Ice(ArrayList cancerCellAL) {
        K_SAchievement achievement = K_AchievementData.GetData(eAchievement.Ice);

        int iceValue = 0;
        // Cells that fail the test are skipped. With achievement.value 3, the report is sent when
        // the third frozen cell is counted.
        foreach (CancerCellBase cancerCell in cancerCellAL) {
            if (cancerCell.isIceEnable) {
                iceValue++;
                if (iceValue >= achievement.value) {
                    Debug.Log("冰凍成就已解");
                    K_GPGController.Achievement(achievement.id, 100);
                }
            }
        }

    }

    /// <summary>
    /// 火成就
    /// </summary>
    public void Fire(ArrayList cancerCellAL) {
        K_SAchievement achievement = K_AchievementData.GetData(eAchievement.Fire);
        
        int fireValue = 0;
        // Counts dead cells in the list; Light below uses the same test against its own threshold.
        foreach (CancerCellBase cancerCell in cancerCellAL) {
            if (cancerCell.isDeath) {
                fireValue++;
                if (fireValue >= achievement.value) {
                    Debug.Log("火成就已解");
                    K_GPGController.Achievement(achievement.id, 100);
                }
            }
        }
    }

    /// <summary>
    /// 木成就
    /// </summary>
    public void WoodStart(CancerCellBase cancerCell) {
        K_SAchievement achievement = K_AchievementData.GetData(eAchievement.Wood);
        mCurrentCancerCellBase = cancerCell;
        // Records whether the cell had at least achievement.value hp before the hit. For example,
        // 1200 against 1000 qualifies and 900 does not.
        mIsCurrentEnable = mCurrentCancerCellBase.hp >= achievement.value;
    }

    public void WoodEnd() {
        // mIsCurrentEnable starts false, so WoodEnd before any WoodStart does nothing and never
        // touches the null cell.
        if (mIsCurrentEnable && mCurrentCancerCellBase.isDeath) {
            K_SAchievement achievement = K_AchievementData.GetData(eAchievement.Wood);
            Debug.Log("木成就已解");
            K_GPGController.Achievement(achievement.id, 100);
        }
    }

    /// <summary>
    /// 光成就
    /// </summary>
    public void Light(ArrayList cancerCellAL) {
        K_SAchievement achievement = K_AchievementData.GetData(eAchievement.Light);

        int lightValue = 0;
        foreach (CancerCellBase cancerCell in cancerCellAL) {
            if (cancerCell.isDeath) {
                lightValue++;
                if (lightValue >= achievement.value) {
                    Debug.Log("光成就已解");
                    K_GPGController.Achievement(achievement.id, 100);
                }
            }
        }
    }

    /// <summary>
    /// 暗成就
    /// </summary>
    public void Dark(int darkValue, CancerCellBase cancerCell) {
        K_SAchievement achievement = K_AchievementData.GetData(eAchievement.Dark);
        // Both the caller's darkValue threshold and the cell's death are required.
        if (darkValue >= achievement.value && cancerCell.isDeath) {
            Debug.Log("暗成就已解");
            K_GPGController.Achievement(achievement.id, 100);
        }
    }

    /// <summary>
    /// 闖關成就
    /// </summary>
    public void StageVictory() {
        K_SAchievement achievement = K_AchievementData.GetData(eAchievement.Stage);

        // Compares against value minus 1, so with value 10, a stageIndex of 9 or higher qualifies.
        if (BattleData.instance.stageIndex >= achievement.value - 1) {
            Debug.Log("闖關成就已解");
            K_GPGController.Achievement(achievement.id, 100);
        }
    }

    /// <summary>
    /// 無盡戰鬥勝利
    /// </summary>
    public void EndlessVictory(int wave) {
        // Modes other than Classic, Hard and Hell keep this newly constructed achievement.
        K_SAchievement achievement = new K_SAchievement();

        switch (BattleData.instance.mode) {
            case CancerCellMode.Classic:
                achievement = K_AchievementData.GetData(eAchievement.Classic);
                break;
            case CancerCellMode.Hard:
                achievement = K_AchievementData.GetData(eAchievement.Hard);
                break;
            case CancerCellMode.Hell:
                achievement = K_AchievementData.GetData(eAchievement.Hell);
                break;
        }

        if (wave >= achievement.value) {
            Debug.Log(achievement.id + "成就已解");
            K_GPGController.Achievement(achievement.id, 100);
        }
    }
}
