/*
 * String extension helpers: one wraps text in a rich-text color tag, and the other turns a share
 * link into a direct download address.
 */
namespace ZaltaRex {
    public static class SetString {
        public enum EColor {
            Red,
            Yellow,
            Blue,
            Green,
        }

        /// <summary>
        /// These three pieces are matched as exact substrings, so a link in any other shape passes
        /// through unchanged.
        /// </summary>
        const string cutSwitchStr = "file/d/";
        const string pasteSwitchStr = "uc?export=download&id=";
        const string clearStr = "/view?usp=sharing";

        /// <summary>
        /// 加顏色
        /// </summary>
        /// <returns>The color.</returns>
        /// <param name="value">Value.</param>
        public static string Color(this string content, EColor value) {
            // Enum values outside the four cases fall through to default and return the text
            // untagged.
            switch (value) {
                case EColor.Red:
                    return string.Format("<color=#FF0000>{0}</color>", content);
                case EColor.Yellow:
                    return string.Format("<color=#FFFF00>{0}</color>", content);
                case EColor.Blue:
                    return string.Format("<color=#0000FF>{0}</color>", content);
                case EColor.Green:
                    return string.Format("<color=#00FF00>{0}</color>", content);
                default:
                    return content;
            }
        }

        /// <summary>
        /// Googles the drive share link extract google drive file identifier.
        /// </summary>
        public static string ChangeDownloadUrl(this string url) {
            // Replaces the path marker and strips the sharing suffix, so file/d/X/view?usp=sharing
            // becomes uc?export=download&id=X.
            return url.Replace(cutSwitchStr, pasteSwitchStr).Replace(clearStr, string.Empty);
        }
    }
}
