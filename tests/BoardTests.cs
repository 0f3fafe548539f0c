/*
 * Drives beads (CellCtrl) and cancer cells through their public calls and reads the results back
 * from the fields Scene.Make filled and from recorded engine state such as Animator.playedState.
 * Each test gets fresh objects from the field initialisers. GameController.instance, the treatment
 * count and the audio manager are static and shared, so the assembly attribute turns off parallel
 * runs. The constructor gives the game an ice limit of 3 and five shield sprites before any test
 * calls in.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BoardTests {
    readonly GameController mGame = Scene.Make<GameController>();
    readonly CellCtrl mBead = Scene.Make<CellCtrl>();
    readonly CancerCellNormal mCell = Scene.Make<CancerCellNormal>();
    readonly Transform mPoint = new GameObject().transform;

    public BoardTests() {
        mGame.cellSkills = new int[] { 3 };
        mGame.blockSprites = Scene.Blanks(5);
        mPoint.position = new Vector3(1, 2, 0);
    }

    [Fact]
    public void SetCellPlacesBeadAtPointOrPosition() {
        Sprite sprite = new Sprite();
        // The bead starts hidden and with its collider off, which shows that SetCell turns both
        // back on.
        mBead.gameObject.SetActive(false);
        mBead.boxCollider2D.enabled = false;
        mBead.SetCell(3, mPoint, sprite, CellAttributes.Fire);
        // A newly placed bead is expected at sorting order 2 and playing Appear.
        Assert.Equal((3, mPoint.position, sprite, CellAttributes.Fire, true, 2, true, "Appear"),
            (mBead.pointIndex, mBead.transform.position, mBead.spriteRenderer.sprite, mBead.cellAttributes, mBead.boxCollider2D.enabled, mBead.spriteRenderer.sortingOrder, mBead.gameObject.activeSelf, mBead.anim.playedState));
        // The overload that takes a position places the bead there without a point index.
        mBead.SetCell(Vector3.zero, sprite, CellAttributes.Dark);
        Assert.Equal((Vector3.zero, CellAttributes.Dark), (mBead.transform.position, mBead.cellAttributes));
    }

    [Fact]
    public void BeadGoesThroughItsStatesAndIgnoresThemWhenClosed() {
        mBead.SetStatus(BeadStatus.Enemy);
        // Enemy turns off the bead's own collider and turns on the enemy collider.
        Assert.Equal(("Enemy_Start", true, false, true), (mBead.anim.playedState, mBead.enemy.activeSelf, mBead.boxCollider2D.enabled, mBead.enemyCC2D.enabled));
        Sprite sprite = new Sprite();
        mBead.SetFriend(sprite);
        Assert.Equal(("Friend_Start", sprite, false, true), (mBead.anim.playedState, mBead.friendSpriteRenderer.sprite, mBead.enemy.activeSelf, mBead.friend.activeSelf));
        mBead.Select();
        mBead.SetStatus(BeadStatus.Idle);
        // After Select, going Idle keeps the bead linked, sets the End flag and hides the select
        // effect.
        Assert.Equal((true, true, false), (mBead.isLink, mBead.anim.GetBool("End"), mBead.selectEffect.activeSelf));
        mBead.SetStatus(BeadStatus.Attack);
        mBead.SetStatus(BeadStatus.Enemy);
        // Once the bead attacks, a later Enemy is ignored: the animation stays Attack, the order
        // rises to 3 and no enemy mark shows.
        Assert.Equal(("Attack", 3, false), (mBead.anim.playedState, mBead.spriteRenderer.sortingOrder, mBead.enemy.activeSelf));
        mBead.Reset();
        mBead.SetStatus(BeadStatus.Close);
        Assert.Equal(("Close", false, false), (mBead.anim.playedState, mBead.friend.activeSelf, mBead.isLink));
        // Reset lifts the closed state, so the Enemy after it plays again.
        mBead.Reset();
        mBead.SetStatus(BeadStatus.Enemy);
        Assert.Equal("Enemy_Start", mBead.anim.playedState);
    }

    [Fact]
    public void UpdatePointMovesBeadToNewPoint() {
        mBead.UpdatePoint(7, mPoint);
        Assert.Equal((7, mPoint.position), (mBead.pointIndex, mBead.transform.position));
    }

    [Fact]
    public void CancerCellLivesAndDiesWithHpCapped() {
        mCell.SetCancerCell(4, 500);
        // A new cell shows its hp as text, starts at scale zero and plays Appear.
        Assert.Equal((4, "500", Vector3.zero, "Appear"), (mCell.pointIndex, mCell.textMeshPro.text, mCell.transform.localScale, mCell.anim.playedState));
        mCell.SetCancerCellHp(100);
        mCell.Treatment(50);
        mCell.Injure(CellAttributes.Fire, 150);
        // 100 + 50 − 150 = 0, which marks the cell dead while the animation shown is still Injure.
        Assert.Equal((0, true, "Injure"), (mCell.hp, mCell.isDeath, mCell.anim.playedState));
        mCell.Death();
        Assert.Equal("Death", mCell.anim.playedState);
        mCell.Anim_Death();
        Assert.False(mCell.gameObject.activeSelf);
        mCell.SetCancerCellHp(99999990);
        mCell.Treatment(100);
        // 99999990 + 100 stops at 99999999, the eight-digit cap, and the text matches.
        Assert.Equal((99999999, "99999999"), (mCell.hp, mCell.textMeshPro.text));
    }

    [Fact]
    public void IceRoundsStayBetweenZeroAndTheLimitAndTheMarkFollows() {
        mCell.SetCancerCell(0, 100);
        mCell.AddIceRound(2);
        Assert.Equal((true, true, "2"), (mCell.isIceEnable, mCell.iceGO.activeSelf, mCell.iceText.text));
        mCell.AddIceRound(5);
        // Adding 5 on top of 2 stops at the limit of 3 from cellSkills[0].
        Assert.Equal("3", mCell.iceText.text);
        mCell.AddIceRound(-10);
        // Subtracting 10 stops at 0, which hides the ice mark and turns freezing off.
        Assert.Equal((false, false, "0"), (mCell.isIceEnable, mCell.iceGO.activeSelf, mCell.iceText.text));
    }

    [Fact]
    public void SplitPlaysThenSetsNewHp() {
        mCell.Split();
        // The Idle flag stays on from Split until SplitEnd sets the new hp.
        Assert.Equal(("Split", true), (mCell.anim.playedState, mCell.anim.GetBool("Idle")));
        mCell.SplitEnd(400);
        Assert.Equal((400, false), (mCell.hp, mCell.anim.GetBool("Idle")));
    }

    [Fact]
    public void DefenseBlocksItsOwnAttributeAndIsHurtByAnother() {
        K_AudioManager audioManager = Scene.Make<K_AudioManager>();
        audioManager.clips = new AudioClip[] { new AudioClip() };
        CancerCellDefense cell = Scene.Make<CancerCellDefense>();
        cell.block.SetActive(false);
        cell.SetCancerCell(0, 500);
        // The test does not set the shield's attribute, so it reads it back from which
        // blockSprites entry the shield shows.
        int shield = Array.IndexOf(mGame.blockSprites, cell.blockCellSR.sprite);
        Assert.Equal("Run", cell.blockCellAnim.playedState);
        cell.Injure((CellAttributes)shield, 100);
        // The shielded attribute leaves hp at 500, shows the block and plays clip 0, the Block
        // sound.
        Assert.Equal((500, true, audioManager.clips[0]), (cell.hp, cell.block.activeSelf, audioManager.audioSource.playedClip));
        // (shield + 1) % 5 picks a different attribute; for example, Dark (4) wraps to Ice (0).
        cell.Injure((CellAttributes)((shield + 1) % 5), 100);
        Assert.Equal(400, cell.hp);
        cell.CloseBlock();
        Assert.False(cell.block.activeSelf);
    }

    [Fact]
    public void TreatmentCountFollowsShownTreatmentCells() {
        // The count is compared with its value before, because treatment cells from other tests
        // also count.
        int count = CancerCellTreatment.treatmentCount;
        CancerCellTreatment cell = Scene.Make<CancerCellTreatment>();
        Assert.Equal(count + 1, CancerCellTreatment.treatmentCount);
        cell.Anim_Death();
        Assert.Equal(count, CancerCellTreatment.treatmentCount);
    }
}
