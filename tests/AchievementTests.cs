/*
 * Checks that each achievement reports 100 to Social exactly when its value reaches the threshold
 * in K_AchievementData. The constructor makes a BattleData and a GameController with an ice limit
 * of 3. It also clears Social's recorded reports, because that dictionary is static and would
 * otherwise carry over between tests. CheckAll feeds every check either its exact threshold or one
 * below it.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class AchievementTests {
    readonly AchievementCtrl mAchievementCtrl = new AchievementCtrl();
    readonly BattleData mBattleData = Scene.Make<BattleData>();

    public AchievementTests() {
        Scene.Make<GameController>().cellSkills = new int[] { 3 };
        Social.reportedProgress.Clear();
    }

    static int Value(eAchievement achievement) {
        return K_AchievementData.GetData(achievement).value;
    }

    static CancerCellBase Cell(int hp) {
        CancerCellNormal cell = Scene.Make<CancerCellNormal>();
        cell.SetCancerCell(0, hp);
        // Each cell gets one ice round, so the same cells serve the Ice check as well as Fire and
        // Light.
        cell.AddIceRound(1);
        return cell;
    }

    static ArrayList DeadCells(int count) {
        ArrayList cells = new ArrayList();
        for (int i = 0; i < count; i++) {
            cells.Add(Cell(0));
        }
        return cells;
    }

    /// <summary>
    /// Runs every achievement check, each with values that fall short of its threshold by less.
    /// </summary>
    void CheckAll(int less) {
        mAchievementCtrl.Ice(DeadCells(Value(eAchievement.Ice) - less));
        mAchievementCtrl.Fire(DeadCells(Value(eAchievement.Fire) - less));
        mAchievementCtrl.Light(DeadCells(Value(eAchievement.Light) - less));
        CancerCellBase cell = Cell(Value(eAchievement.Wood) - less);
        mAchievementCtrl.WoodStart(cell);
        // Injuring by the full hp kills the cell after WoodStart, which Wood and Dark both need.
        cell.Injure(CellAttributes.Wood, cell.hp);
        mAchievementCtrl.WoodEnd();
        mAchievementCtrl.Dark(Value(eAchievement.Dark) - less, cell);
        // Stage counts from 0, so 9 reports against the value 10 and 8 does not.
        mBattleData.stageIndex = Value(eAchievement.Stage) - 1 - less;
        mAchievementCtrl.StageVictory();
        // mode is left at Classic here, so the Classic threshold applies.
        mAchievementCtrl.EndlessVictory(Value(eAchievement.Classic) - less);
    }

    [Fact]
    public void AchievementsAreReportedToGooglePlayGames() {
        CheckAll(0);
        // Seven of the nine are reached: Ice, Fire, Light, Wood, Dark, Stage and Classic, but not
        // Hard or Hell.
        Assert.Equal(7, Social.reportedProgress.Count);
        Assert.All(Social.reportedProgress.Values, progress => Assert.Equal(100, progress));
    }

    [Fact]
    public void NothingIsReportedOneBelowTheThresholds() {
        CheckAll(1);
        Assert.Empty(Social.reportedProgress);
    }

    [Fact]
    public void WoodAndDarkNeedTheCellToDie() {
        CancerCellBase cell = Cell(Value(eAchievement.Wood));
        mAchievementCtrl.WoodStart(cell);
        mAchievementCtrl.WoodEnd();
        // The cell never took damage, so neither the Wood amount nor the Dark count reports.
        mAchievementCtrl.Dark(Value(eAchievement.Dark), cell);
        Assert.Empty(Social.reportedProgress);
    }

    [Fact]
    public void EndlessTakesTheThresholdOfTheMode() {
        mBattleData.mode = CancerCellMode.Hell;
        mAchievementCtrl.EndlessVictory(Value(eAchievement.Hell));
        // Only the Hell id is reported, because 10 wins meet Hell's threshold while falling short
        // of Classic's 30.
        Assert.Equal(new[] { K_AchievementData.GetData(eAchievement.Hell).id }, Social.reportedProgress.Keys);
    }
}
