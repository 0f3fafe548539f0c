/*
 * Awake destroys this object as soon as it loads. OnHideBtn toggles content visibility, and
 * OnTestAchievementBtn only increments a counter.
 */
using UnityEngine;

/// <summary>
/// 測試用
/// </summary>
public class TestGPGCtrl : MonoBehaviour {
    public bool isTest;
    public GameObject panel;

    public GameObject content;

    int testAchievementValue;

    void Awake() {
        Destroy(gameObject);
    }

    public void OnHideBtn() {
        content.SetActive(!content.activeInHierarchy);
    }

    public void OnTestAchievementBtn() {
        testAchievementValue++;
        
    }

    public void OnTestLeaderboardBtn() {

    }

}
