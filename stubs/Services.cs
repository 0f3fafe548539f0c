// Stand-ins for what the scripts reach through Unity: WWW (a real download with HttpClient), JsonUtility
// (System.Text.Json with public fields), Application.OpenURL (there is no browser: it prints and keeps the address),
// touches and the UI's EventSystem (set by the host), Social, which stands in for Google Play Games, and TextMesh Pro's TextMeshPro (its text only).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine {
    public class WWW {
        static readonly HttpClient mClient = new HttpClient();

        public WWW(string url) {
            // Blocks until the download ends and throws on a failed request. Unity's WWW downloads
            // in the background and reports failure in its error.
            text = mClient.GetStringAsync(url).Result;
        }

        public string text { get; }
    }

    public static class JsonUtility {
        public static T FromJson<T>(string json) {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public static class Application {
        /// <summary>
        /// The last address opened, for the host to read.
        /// </summary>
        public static string openedURL { get; private set; }

        public static void OpenURL(string url) {
            openedURL = url;
            Console.WriteLine("OpenURL " + url);
        }
    }

    public struct Touch {
        public int fingerId;
    }

    public static class Input {
        /// <summary>
        /// The touches on the screen, set by the host.
        /// </summary>
        public static Touch[] touches = new Touch[0];

        public static int touchCount {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index) {
            return touches[index];
        }
    }

    public static class Social {
        /// <summary>
        /// The latest progress reported for each achievement id, for the host to read.
        /// </summary>
        public static readonly Dictionary<string, double> reportedProgress = new Dictionary<string, double>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            Console.WriteLine("Google Play Games: " + achievementID + " " + progress);
            reportedProgress[achievementID] = progress;
            callback(true);
        }
    }
}

namespace UnityEngine.EventSystems {
    public class EventSystem {
        public static EventSystem current = new EventSystem();

        /// <summary>
        /// The pointer ids over the UI, set by the host.
        /// </summary>
        public readonly HashSet<int> pointersOverUI = new HashSet<int>();

        public bool IsPointerOverGameObject(int pointerId) {
            return pointersOverUI.Contains(pointerId);
        }
    }
}

namespace TMPro {
    public class TextMeshPro : UnityEngine.MonoBehaviour {
        public string text;
    }
}
