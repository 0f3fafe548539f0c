/*
 * A cancer cell on the board: it keeps hit points in a TextMeshPro label and a freeze counter on
 * an ice overlay, and it drives an Animator through the appear, injure, split and death clips.
 * SetCancerCell resets a reused object. Subclasses override SetCancerCell, AddIceRound and Injure.
 * Death followed by Anim_Death hides the object.
 */
using TMPro;
using UnityEngine;

public class CancerCellBase : MonoBehaviour {
    public eCancerCell role;

    public Animator anim;

    public TextMeshPro textMeshPro;

    public GameObject iceGO;
    public TextMeshPro iceText;

    int _hp;

    int iceRoundValue;
    const int hpMax = 99999999;

    public int pointIndex { get; private set; }

    /// <summary>
    /// 是否為冰狀態
    /// </summary>
    public bool isIceEnable { get; private set; }

    /// <summary>
    /// 是否已死亡
    /// </summary>
    public bool isDeath {
        get {
            return hp <= 0;
        }
    }

    /// <summary>
    /// Only the upper bound is clamped, so hp can go negative. For example, 5 minus an atk of 8
    /// stores -3, which isDeath counts as dead and the label shows as -3.
    /// </summary>
    public int hp {
        get {
            return _hp;
        }
        set {
            _hp = value;
            if (_hp > hpMax) {
                _hp = hpMax;
            }
            textMeshPro.text = _hp.ToString();
        }
    }

    /// <summary>
    /// 設定癌細胞
    /// </summary>
    public virtual void SetCancerCell(int pointIndex, int hp) {
        this.pointIndex = pointIndex;
        this.hp = hp;

        iceRoundValue = 0;
        isIceEnable = false;

        // Scale is zeroed before the Appear clip starts, replacing whatever scale a reused object
        // had.
        transform.localScale = Vector3.zero;

        iceGO.SetActive(false);

        gameObject.SetActive(true);

        anim.Play("Appear");
    }

    /// <summary>
    /// 設定癌細胞HP
    /// </summary>
    public void SetCancerCellHp(int hp) {
        this.hp = hp;
    }

    /// <summary>
    /// 增加冰凍回合
    /// </summary>
    /// <param name="value"></param>
    public virtual void AddIceRound(int value) {
        // The count is clamped to the range 0 through GetCellSkill(0). With a cap of 3, 2 plus 2
        // gives 3, and 1 minus 5 gives 0, which also hides the ice overlay.
        iceRoundValue += value;
        int iceMax = GameController.instance.GetCellSkill(0);
        if (iceRoundValue >= iceMax) {
            iceRoundValue = iceMax;
        }
        else if (iceRoundValue < 0) {
            iceRoundValue = 0;
        }
        iceText.text = iceRoundValue.ToString();

        bool nextStatus = iceRoundValue > 0;
        // The overlay is toggled only when the frozen state flips.
        if (nextStatus != isIceEnable) {
            isIceEnable = nextStatus;
            iceGO.SetActive(nextStatus);
        }
    }

    /// <summary>
    /// 治療
    /// </summary>
    public void Treatment(int value) {
        hp += value;
    }

    /// <summary>
    /// 受傷
    /// </summary>
    public virtual void Injure(CellAttributes cellAttributes, int atk) {
        hp -= atk;
        anim.Play("Injure");
    }

    /// <summary>
    /// 待機
    /// </summary>
    public void Idle() {
        anim.Play("Idle");
    }

    /// <summary>
    /// 細胞分裂
    /// </summary>
    public void Split() {
        anim.SetBool("Idle", true);
        anim.Play("Split");
    }

    /// <summary>
    /// Ends a split started by Split: it sets the new hp and clears the Idle animator flag that
    /// Split raised.
    /// </summary>
    public void SplitEnd(int hpValue) {
        hp = hpValue;
        anim.SetBool("Idle", false);
    }

    /// <summary>
    /// 死亡
    /// </summary>
    public void Death() {
        anim.Play("Death");
    }

    /// <summary>
    /// 死亡動畫播完
    /// </summary>
    public void Anim_Death() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 癌細胞類型
    /// </summary>
    public enum eCancerCell {
        Normal,
        Treatment,
        Defense,
    }
}
