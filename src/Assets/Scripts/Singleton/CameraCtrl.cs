/*
 * Awake stores the latest instance statically, and Play starts a random clip among Run0 to Run3.
 */
using UnityEngine;

/// <summary>
/// 攝影機控制
/// </summary>
public class CameraCtrl : MonoBehaviour {
    public static CameraCtrl instance;

    public Animator anim;

    void Awake() {
        instance = this;
    }

    public void Play() {
        anim.Play("Run" + Random.Range(0, 4));
    }
}
