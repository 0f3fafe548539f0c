/*
 * Reports whether the first current touch is over a UI element of the current EventSystem; with no
 * touches, it returns false.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ZaltaRex {
    public static class TouchUGUI {
        /// <summary>
        /// 判斷玩家是否平面觸碰
        /// </summary>
        public static bool IsTouch() {
            return Input.touchCount > 0 && EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId);
        }
    }
}
