/*
 * A bead on the board that holds an attribute, a grid slot and a sprite. SetStatus moves it
 * between idle, enemy, friend, attack and close looks by switching child objects, colliders and
 * animator clips. Attack and Close set isClose, which freezes SetStatus until Reset or SetCell
 * clears it. UpdatePoint reassigns the slot and glides the bead there in a coroutine.
 */
using System.Collections;
using UnityEngine;

public class CellCtrl : MonoBehaviour {
    public SpriteRenderer spriteRenderer;
    public SpriteRenderer friendSpriteRenderer;

    public GameObject enemy;
    public GameObject friend;

    public GameObject selectEffect;

    public CircleCollider2D enemyCC2D;

    public Animator anim;
    public BoxCollider2D boxCollider2D;

    public int pointIndex;
    public bool isLink;
    public bool isClose;

    public Transform pointTrans;

    BeadStatus mCellStatus;

    CellAttributes _CellAttributes;
    public CellAttributes cellAttributes {
        get {
            return _CellAttributes;
        }
        set {
            _CellAttributes = value;
        }
    }

    public void SetCell(int index, Transform point, Sprite sprite, CellAttributes value) {
        pointIndex = index;
        isClose = false;
        isLink = false;
        pointTrans = point;
        transform.position = pointTrans.position;
        spriteRenderer.sprite = sprite;
        cellAttributes = value;
        boxCollider2D.enabled = true;
        spriteRenderer.sortingOrder = 2;
        gameObject.SetActive(true);
        anim.Play("Appear");
    }

    /// <summary>
    /// Places the bead at a free position; unlike the other overload, it leaves pointIndex and
    /// pointTrans unchanged.
    /// </summary>
    public void SetCell(Vector3 pos, Sprite sprite, CellAttributes value) {
        isClose = false;
        isLink = false;
        transform.position = pos;
        spriteRenderer.sprite = sprite;
        cellAttributes = value;
        boxCollider2D.enabled = true;
        // Both overloads restore sorting order 2, undoing the 3 set by the Attack status.
        spriteRenderer.sortingOrder = 2;
        gameObject.SetActive(true);
        anim.Play("Appear");
    }

    /// <summary>
    /// 回到Idle並且解除無法選擇
    /// </summary>
    public void Reset() {
        // isClose is cleared first because SetStatus returns immediately while it is set.
        isClose = false;
        isLink = false;
        SetStatus(BeadStatus.Idle);
    }

    public void SetStatus(BeadStatus value) {
        if (isClose) {        
            return;
        }

        switch (value) {
            case BeadStatus.Idle:
                // Leaving Enemy or Friend only sets the End parameter, so the animator controller
                // performs the exit; the Idle clip is played directly only when the bead is
                // already idle.
                switch (mCellStatus) {
                    case BeadStatus.Enemy:
                        anim.SetBool("End", true);
                        break;
                    case BeadStatus.Friend:
                        anim.SetBool("End", true);
                        break;
                    case BeadStatus.Idle:
                        anim.Play("Idle");
                        break;
                }

                selectEffect.SetActive(false);
                boxCollider2D.enabled = true;
                break;
            case BeadStatus.Enemy:
                anim.SetBool("End", false);
                anim.Play("Enemy_Start");
                enemy.SetActive(true);
                friend.SetActive(false);
                // The box collider is disabled in every state except Idle, so only idle beads can
                // be hit through it.
                boxCollider2D.enabled = false;
                enemyCC2D.enabled = true;
                break;
            case BeadStatus.Friend:
                anim.SetBool("End", false);
                anim.Play("Friend_Start");
                enemy.SetActive(false);
                friend.SetActive(true);
                boxCollider2D.enabled = false;
                break;
            case BeadStatus.Attack:
                anim.Play("Attack");
                spriteRenderer.sortingOrder = 3;
                isClose = true;
                enemy.SetActive(false);
                friend.SetActive(true);
                selectEffect.gameObject.SetActive(false);
                boxCollider2D.enabled = false;
                break;
            case BeadStatus.Close:
                anim.Play("Close");
                isClose = true;
                boxCollider2D.enabled = false;
                enemy.SetActive(false);
                friend.SetActive(false);
                break;
        }

        // The new status is stored only when isClose was false on entry.
        mCellStatus = value;
    }

    public void SetFriend(Sprite sprite) {
        friendSpriteRenderer.sprite = sprite;
        SetStatus(BeadStatus.Friend);
    }

    /// <summary>
    /// 更新所在位置資訊 就會有移動動畫
    /// </summary>
    public void UpdatePoint(int index, Transform point) {
        pointIndex = index;
        pointTrans = point;

        StartCoroutine(IE_UpdatePoint());
    }

    IEnumerator IE_UpdatePoint() {
        while (transform.position != pointTrans.position) {
            // Moves at 3 units per second; MoveTowards lands exactly on the target, which ends the
            // loop.
            transform.position = Vector3.MoveTowards(transform.position, pointTrans.position, Time.deltaTime * 3);
            yield return null;
        }
    }

    public void Select() {
        // Reset clears isLink, and SetStatus with Idle hides selectEffect.
        isLink = true;
        selectEffect.SetActive(true);
    }
}
