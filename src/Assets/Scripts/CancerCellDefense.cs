/*
 * A cancer cell guarded by a shield of one random attribute. Hits of that attribute are blocked
 * and only play a sound, while other hits go through the base damage. Freezing is ignored while
 * the attribute is Non.
 */
using UnityEngine;

public class CancerCellDefense : CancerCellBase {
    public GameObject block;

    public Animator blockCellAnim;
    public SpriteRenderer blockCellSR;

    CellAttributes mCellAttributes;

    public override void SetCancerCell(int pointIndex, int hp) {
        base.SetCancerCell(pointIndex, hp);

        SwitchBlockCell();
    }

    public override void AddIceRound(int value) {
        if (mCellAttributes != CellAttributes.Non) {
            base.AddIceRound(value);
        }
    }

    public override void Injure(CellAttributes cellAttributes, int atk) {
        if (mCellAttributes == cellAttributes) {
            // The block object is only activated here, and CloseBlock hides it again.
            if (!block.activeInHierarchy) {
                block.gameObject.SetActive(true);
            }
            K_AudioManager.Play(eAudio.Block);
        }
        else {
            base.Injure(cellAttributes, atk);
        }
    }

    void SetAttackCellAnim(eAttackCellStatus value) {
        blockCellAnim.Play(value.ToString());
    }
    /// <summary>
    /// 換防護罩
    /// </summary>
    public void SwitchBlockCell() {
        SetAttackCellAnim(eAttackCellStatus.Run);
        // Random.Range with ints excludes the max, so index is 0 to 4. The sprite swap waits 0.5 s
        // through Invoke.
        int index = Random.Range(0, 5);
        mCellAttributes = (CellAttributes)index;
        Invoke("ChangeBlockCellSprite", 0.5f);
    }

    void ChangeBlockCellSprite() {
        blockCellSR.sprite = GameController.instance.GetBlockSprite(mCellAttributes);
    }

    /// <summary>
    /// 自行關閉防護罩
    /// </summary>
    public void CloseBlock() {
        block.gameObject.SetActive(false);
    }
}
