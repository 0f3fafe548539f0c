using UnityEngine;

/// <summary>
/// Google Play 遊戲服務
/// </summary>
public static class K_GPGController {
    /// <summary>
    /// 上傳成就進度
    /// </summary>
    public static void Achievement(string id, double progress) {
        // progress is a percentage. The achievement checks report 100.
        Social.ReportProgress(id, progress, (bool success) => {
            Debug.Log(id + " 上傳成就 " + success);
        });
    }
}
