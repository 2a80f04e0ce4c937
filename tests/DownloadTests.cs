/*
 * Tests how the download manager picks between the mirror URLs it is given. Each test starts local
 * HTTP listeners on free loopback ports, builds a scene fixture with those URLs, and checks which
 * mirror's CSV text and PDF the manager ends up holding. A mirror answers any path ending in .csv
 * with its own text and anything else with the EmptyPDF bytes from streaming assets, after a set
 * delay, so the text shows which mirror won. A free port with no listener behind it gives a mirror
 * that is down.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class DownloadTests
{
    /// <summary>
    /// A mirror on 127.0.0.1 serving its own CSV text and a PDF, after the given delay.
    /// </summary>
    private sealed class Mirror : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public Mirror(int port, string csv, int delay)
        {
            listener.Prefixes.Add(Url(port) + "/");
            listener.Start();
            // The background thread answers requests one at a time while the listener is
            // listening, and ignores a HttpListenerException so the loop can check IsListening
            // again; IsBackground keeps it from holding the test process open.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = listener.GetContext();
                        // The delay applies to every request, so a 400 ms mirror answers both the
                        // CSV and the PDF at least 400 ms late.
                        Thread.Sleep(delay);
                        byte[] body = context.Request.Url.AbsolutePath.EndsWith(".csv") ? Encoding.UTF8.GetBytes(csv) : File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, "EmptyPDF"));
                        context.Response.OutputStream.Write(body);
                        context.Response.Close();
                    }
                    catch (HttpListenerException)
                    {
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// Binding port 0 lets the system choose an unused loopback port, which is read back and
    /// released; it is only known to be free at that moment.
    /// </summary>
    private static int FreePort()
    {
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        int port = ((IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        return port;
    }

    private static string Url(int port)
    {
        return "http://127.0.0.1:" + port;
    }

    [Fact]
    public void CsvAndCerfaComeFromTheFasterMirror()
    {
        // The two mirrors differ only in delay and text, so "fast" shows the manager kept the 0 ms
        // mirror, and cerfa.pdf in the data folder must equal the EmptyPDF bytes it served.
        int slow = FreePort(), fast = FreePort();
        using var slowMirror = new Mirror(slow, "slow", 400);
        using var fastMirror = new Mirror(fast, "fast", 0);
        using var fixture = new SceneFixture(new[] { Url(slow), Url(fast) });
        var downloads = fixture.Scene.Get<ExportDpDownloadManager>("DownloadManager");
        Assert.Equal("fast", downloads.GetPoolDownloadedData());
        Assert.True(downloads.CheckCerfaDownloadedData());
        Assert.Equal(File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, "EmptyPDF")), File.ReadAllBytes(fixture.Data("cerfa.pdf")));
    }

    [Fact]
    public void AMirrorDownLeavesTheOther()
    {
        int up = FreePort();
        using var mirror = new Mirror(up, "up", 0);
        // The first URL is on a fresh free port with no listener, so only the second mirror can
        // answer.
        using var fixture = new SceneFixture(new[] { Url(FreePort()), Url(up) });
        Assert.Equal("up", fixture.Scene.Get<ExportDpDownloadManager>("DownloadManager").GetPoolDownloadedData());
    }

    [Fact]
    public void BothMirrorsDownAnswerEmptyThenARetrySucceedsOnceOneIsBack()
    {
        int port = FreePort();
        // Both ports are empty when the scene starts, so the error is logged at once.
        using var fixture = new SceneFixture(new[] { Url(port), Url(FreePort()) });
        var downloads = fixture.Scene.Get<ExportDpDownloadManager>("DownloadManager");
        Assert.Contains("Error: Error failed to get faster url for csv file.", fixture.Output);
        // Starting a mirror on the first port changes nothing until the engine loop runs: the CSV
        // is still empty and there is no cerfa until RunUntilIdle, after which both come from the
        // restored mirror.
        using var mirror = new Mirror(port, "back", 0);
        Assert.Equal("", downloads.GetPoolDownloadedData());
        Assert.False(downloads.CheckCerfaDownloadedData());
        EngineLoop.RunUntilIdle();
        Assert.Equal("back", downloads.GetPoolDownloadedData());
        Assert.True(downloads.CheckCerfaDownloadedData());
    }
}
