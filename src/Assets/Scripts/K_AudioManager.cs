using UnityEngine;

/// <summary>
/// 音效管理員
/// </summary>
public class K_AudioManager : MonoBehaviour {
    static K_AudioManager instance;

    public AudioSource audioSource;

    /// <summary>
    /// 依 eAudio 順序的音效
    /// </summary>
    public AudioClip[] clips;

    void Awake() {
        instance = this;
    }

    public static void Play(eAudio value) {
        // clips must follow eAudio order. Before any Awake, instance is null.
        instance.audioSource.PlayOneShot(instance.clips[(int)value]);
    }
}

/// <summary>
/// 音效
/// </summary>
public enum eAudio {
    Block,
}
