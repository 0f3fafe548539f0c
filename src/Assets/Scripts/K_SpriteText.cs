/*
 * Shows a whole number with one sprite renderer per digit, from left to right, and hides the
 * renderers past the number's length, so with two renderers 12 shows both and 2 only the first.
 */
using UnityEngine;

/// <summary>
/// 圖片數字
/// </summary>
public class K_SpriteText : MonoBehaviour {
    /// <summary>
    /// 0~9 的數字圖
    /// </summary>
    public Sprite[] numberSprites;

    /// <summary>
    /// 每位數一個
    /// </summary>
    public SpriteRenderer[] spriteRenderers;

    public void SetText(int value) {
        string text = value.ToString();
        for (int i = 0; i < spriteRenderers.Length; i++) {
            bool isShow = i < text.Length;
            spriteRenderers[i].gameObject.SetActive(isShow);
            if (isShow) {
                // text[i] - '0' turns the digit character into 0 to 9, which is the index of its
                // sprite.
                spriteRenderers[i].sprite = numberSprites[text[i] - '0'];
            }
        }
    }
}
