using UnityEngine;

/// <summary>
/// 基底
/// </summary>
public class K_Base : MonoBehaviour {
    /// <summary>
    /// Overrides call base.Start() first.
    /// </summary>
    protected virtual void Start() {
    }
}
