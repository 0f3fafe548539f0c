/*
 * At start, it rewrites the share link into a direct download address, fetches it, parses the JSON
 * into SVersion and checks obj.versionCode. OnPlatformUpdateBtn opens a fixed store address.
 */
using System.Collections;
using ZaltaRex;
using UnityEngine;

/// <summary>
/// 簡體版本控制管理器
/// </summary>
public class K_VersionCtrl : K_Base {
    public GameObject versionPanel;
    // 版號下載連結
    public string googleDriveShareLink = "https://drive.google.com/file/d/1GHSP5SWWBPFGGnkOyRwv2ODhzFhRJPd_/view?usp=sharing";

    protected override void Start() {
        base.Start();
        StartCoroutine(IE_Download());
    }

    IEnumerator IE_Download() {
        WWW www = new WWW(googleDriveShareLink.ChangeDownloadUrl());
        yield return www;

        SVersion version = JsonUtility.FromJson<SVersion>(www.text);

        // 版本號小於這個直接刪除
        if (28 >= version.obj.versionCode) {
            Destroy(gameObject);
        }
        else {
            versionPanel.SetActive(true);
        }
    }

    public void OnPlatformUpdateBtn() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Weight.CancerCell");
    }
}
