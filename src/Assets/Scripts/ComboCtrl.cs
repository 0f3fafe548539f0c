/*
 * Counts consecutive Run calls. The number and the Run clip appear only from the second hit, and
 * Close plays its clip only if one was shown, then resets the count.
 */
using UnityEngine;

/// <summary>
/// 連擊管理員
/// </summary>
public class ComboCtrl : MonoBehaviour {
    public Animator anim;
    /// <summary>
    /// Combo數字
    /// </summary>
    public K_SpriteText comboText;

    int mComboCount;  

    public void Run() {
        mComboCount++;
        if (mComboCount > 1) {
            comboText.SetText(mComboCount);
            anim.Play("Run");
        }
    }

    public void Close() {
        if (mComboCount > 1) {
            anim.Play("Close");
        }
        mComboCount = 0;
    }
}
