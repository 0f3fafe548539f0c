/*
 * Checks the combo counter, camera shake, colour tags, the touch-over-UI check and the test panel.
 * The constructor gives the combo's text ten digit sprites and two renderers, so counts up to 99
 * fit. ShownDigits reads the digits back by the index of each shown sprite among those ten.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using ZaltaRex;

public class UITests {
    readonly ComboCtrl mCombo = Scene.Make<ComboCtrl>();
    readonly Sprite[] mDigits = Scene.Blanks(10);

    public UITests() {
        mCombo.comboText.numberSprites = mDigits;
        mCombo.comboText.spriteRenderers = new SpriteRenderer[] { Scene.Make<SpriteRenderer>(), Scene.Make<SpriteRenderer>() };
    }

    string ShownDigits() {
        return string.Concat(mCombo.comboText.spriteRenderers.Where(r => r.gameObject.activeSelf).Select(r => System.Array.IndexOf(mDigits, r.sprite)));
    }

    [Fact]
    public void ComboShowsItsCountFromTheSecondHitAndCloseResetsIt() {
        mCombo.Run();
        // The first hit plays nothing, and the count shows from the second.
        Assert.Null(mCombo.anim.playedState);
        for (int i = 0; i < 11; i++) {
            mCombo.Run();
        }
        // Twelve Runs in all show Run with 12.
        Assert.Equal(("Run", "12"), (mCombo.anim.playedState, ShownDigits()));
        mCombo.Close();
        mCombo.Run();
        // After Close the count restarts: its first Run leaves Close showing, and the second shows
        // 2.
        Assert.Equal("Close", mCombo.anim.playedState);
        mCombo.Run();
        Assert.Equal(("Run", "2"), (mCombo.anim.playedState, ShownDigits()));
    }

    [Fact]
    public void CameraShakePlaysOneOfFourRuns() {
        CameraCtrl camera = Scene.Make<CameraCtrl>();
        HashSet<string> played = new HashSet<string>();
        // 200 plays make it all but certain that each of the four runs appears.
        for (int i = 0; i < 200; i++) {
            CameraCtrl.instance.Play();
            played.Add(camera.anim.playedState);
        }
        Assert.Equal(new HashSet<string> { "Run0", "Run1", "Run2", "Run3" }, played);
    }

    [Fact]
    public void ColorWrapsKnownColorsOnly() {
        Assert.Equal("<color=#0000FF>3</color>", "3".Color(SetString.EColor.Blue));
        // A colour value with no entry returns the text unchanged.
        Assert.Equal("3", "3".Color((SetString.EColor)9));
    }

    [Fact]
    public void IsTouchTellsWhetherTheFirstTouchIsOverTheUI() {
        Input.touches = new Touch[0];
        Assert.False(TouchUGUI.IsTouch());
        Input.touches = new Touch[] { new Touch { fingerId = 4 }, new Touch { fingerId = 5 } };
        EventSystem.current.pointersOverUI.Add(5);
        // Only the first touch, finger 4, counts, so finger 5 over the UI is not enough.
        Assert.False(TouchUGUI.IsTouch());
        EventSystem.current.pointersOverUI.Add(4);
        Assert.True(TouchUGUI.IsTouch());
    }

    [Fact]
    public void TestPanelRemovesItselfAndItsHideButtonToggles() {
        TestGPGCtrl testPanel = Scene.Make<TestGPGCtrl>();
        // Make alone, with no Start sent, already removes the panel.
        Assert.True(testPanel.gameObject.isDestroyed);
        Assert.False(testPanel.gameObject.activeSelf);
        testPanel.OnHideBtn();
        Assert.False(testPanel.content.activeSelf);
        testPanel.OnHideBtn();
        Assert.True(testPanel.content.activeSelf);
    }
}
