/*
 * Checks the version check against a local HTTP server that answers one request with a JSON
 * version file. Start hides the update panel, points the share link at that server and sends
 * Start, and the download runs inside it. A code of 29 is expected to show the panel, and 28 to
 * remove the whole object.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class VersionTests {
    readonly K_VersionCtrl mVersionCtrl = Scene.Make<K_VersionCtrl>();

    /// <summary>
    /// Serves the version file once, as the Google Drive stand-in, on a free port of 127.0.0.1, and returns its share link.
    /// </summary>
    static string Serve(string json) {
        // Port 0 lets the system choose a free port, which is read back from LocalEndpoint for the
        // link.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        Task.Run(() => {
            using (TcpClient client = server.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream()))
            using (StreamWriter writer = new StreamWriter(client.GetStream())) {
                // Only a GET for the download address with id ID gets the file, so the check is
                // expected to turn the share link into that address; anything else gets 404.
                bool isDownload = reader.ReadLine().StartsWith("GET /uc?export=download&id=ID ");
                // Skips the request headers up to the blank line that ends them.
                while (reader.ReadLine() != "") {
                }
                writer.Write(isDownload ? $"HTTP/1.1 200 OK\r\nContent-Length: {json.Length}\r\nConnection: close\r\n\r\n{json}" : "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n\r\n");
            }
            // The server answers one connection and then stops listening.
            server.Stop();
        });
        return $"http://127.0.0.1:{((IPEndPoint)server.LocalEndpoint).Port}/file/d/ID/view?usp=sharing";
    }

    void Start(int versionCode) {
        mVersionCtrl.versionPanel.SetActive(false);
        mVersionCtrl.googleDriveShareLink = Serve("{\"obj\":{\"versionCode\":" + versionCode + "}}");
        mVersionCtrl.gameObject.SendMessage("Start");
    }

    [Fact]
    public void NewerVersionShowsTheUpdatePanel() {
        Start(29);
        Assert.True(mVersionCtrl.versionPanel.activeSelf);
        Assert.False(mVersionCtrl.gameObject.isDestroyed);
    }

    [Fact]
    public void Version28RemovesTheVersionCheck() {
        Start(28);
        Assert.False(mVersionCtrl.versionPanel.activeSelf);
        Assert.True(mVersionCtrl.gameObject.isDestroyed);
    }

    [Fact]
    public void UpdateButtonOpensTheStorePage() {
        // The button works without Start having been sent.
        mVersionCtrl.OnPlatformUpdateBtn();
        Assert.Equal("https://play.google.com/store/apps/details?id=com.Weight.CancerCell", Application.openedURL);
    }
}
