/// <summary>
/// 版本資訊
/// </summary>
[System.Serializable]
public struct SVersion {
    /// <summary>
    /// The nesting matches JSON of the form obj holding versionCode.
    /// </summary>
    public SObj obj;

    [System.Serializable]
    public struct SObj {
        public int versionCode;
    }
}
