/*
 * Downloads a pool data CSV and a Cerfa PDF, each from whichever of its candidate mirror URLs
 * answers fastest. Start launches both downloads: an async method times every mirror, then a
 * coroutine fetches from the winner. The CSV is kept in memory and the PDF is streamed to a file.
 * Loaded flags are set only after a successful download, and the public getters start a new
 * attempt while the data is missing.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;

public class ExportDpDownloadManager : MonoBehaviour
{
    [SerializeField]
    private List<string> _poolDataUrls = new() {
        "https://asia.files.example/data/pooldata.csv",
        "https://europe.files.example/data/pooldata.csv"
    };

    [SerializeField]
    private List<string> _cerfaPdfUrls = new() {
        "https://asia.files.example/data/cerfa.pdf",
        "https://europe.files.example/data/cerfa.pdf"
    };

    /// <summary>
    /// These flags start false and only the coroutines set them to true, after a successful
    /// download; nothing resets them.
    /// </summary>
    private bool _poolDataLoaded;
    private string _poolDownloadedData;

    private bool _cerfaDataLoaded;

    void Start() {
        DownloadPoolDataCsv();
        DownloadCerfaPdf();
    }

    /// <summary>
    ///  Public function to get the pool downloaded data
    /// </summary>
    public string GetPoolDownloadedData()
    {
        if (_poolDataLoaded)
        {
            return _poolDownloadedData;
        }
        // Each call made before the data arrives starts another full mirror race and download, so
        // callers must poll again later rather than wait on this call.
        Debug.LogError("Error: Data not loaded yet. trying again");
        DownloadPoolDataCsv();
        return string.Empty;
    }

    public bool CheckCerfaDownloadedData()
    {
        if (_cerfaDataLoaded)
        {
            return true;
        }

        Debug.LogError("Error: PDF not loaded yet. trying again");
        DownloadCerfaPdf();
        return false;
    }

    /// <summary>
    ///  Download Pool Data CSV
    /// </summary>
    private async void DownloadPoolDataCsv()
    {
        var fasterUrl = await GetFastestUrl(_poolDataUrls);
        if (!string.IsNullOrEmpty(fasterUrl))
        {
            Debug.Log("Faster Url pool is: " + fasterUrl);
            StartCoroutine(GetCsvRequest(fasterUrl));
        }
        else
        {
            Debug.LogError("Error failed to get faster url for csv file.");
        }
    }

    private async void DownloadCerfaPdf()
    {
        var fasterUrl = await GetFastestUrl(_cerfaPdfUrls);
        if (!string.IsNullOrEmpty(fasterUrl))
        {
            Debug.Log("Faster Url cerfa is: " + fasterUrl);
            StartCoroutine(GetCerfaPdfRequest(fasterUrl));
        }
        else
        {
            Debug.LogError("Error failed to get faster url for Cerfa pdf.");
        }
    }

    /// <summary>
    /// Mirrors are requested one after another and each successful response is timed. The smallest
    /// time wins, and on a tie the URL listed earlier is kept. For example, times of 120 ms for
    /// asia and 80 ms for europe select europe. An empty string means that no mirror succeeded.
    /// </summary>
    private async Task<string> GetFastestUrl(List<string> urlList)
    {
        using var client = new HttpClient();
        // A mirror slower than five seconds is cancelled with TaskCanceledException and left out
        // of the race.
        client.Timeout = TimeSpan.FromSeconds(5);

        var urlTimings = new Dictionary<string, long>();

        int downloadBarValueStep = 100 / urlList.Count;
        int downloadBarValue = 0;

        foreach (var url in urlList)
        {
            try
            {
                var sw = Stopwatch.StartNew();
                var response = await client.GetAsync(url);
                if (response.IsSuccessStatusCode)
                {
                    // With GetAsync's default completion option, the measured time includes
                    // reading the whole response body, not just the headers.
                    sw.Stop();

                    var time = sw.ElapsedMilliseconds;
                    urlTimings.Add(url, time);

                    Debug.Log(string.Format("Website Update Server response time: {0}ms", time));
                }
            }
            catch (TaskCanceledException e)
            {
                Debug.LogError("Request to Update Server too slow: " + e.Message);
            }
            catch (System.Exception)
            {
                // just ignore this task and continue
            }
            downloadBarValue += downloadBarValueStep;
        }

        // This case is reached when every request failed, timed out or returned a non-success
        // status.
        if (urlTimings.Count == 0)
        {
            return string.Empty;
        }

        // select timing that represent good ping
        return urlTimings.Aggregate((l, r) => l.Value < r.Value ? l : r).Key;
    }

    /// <summary>
    ///  Get pools data csv from server
    /// </summary>
    IEnumerator GetCsvRequest(string uri)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.SendWebRequest();
            // Any non-blank error string counts as a failure, so the loaded flag stays false and a
            // later getter call retries.
            if (!string.IsNullOrWhiteSpace(webRequest.error))
            {
                Debug.LogError(string.Format("CSV Error {0} - {1}", webRequest.responseCode, webRequest.error));
                yield break;
            }
            
            string csvData = webRequest.downloadHandler.text;
            Debug.Log("CSV data downloaded successfully");

            // The data is stored before the flag is raised, so a reader that sees the flag set
            // also finds the text.
            _poolDownloadedData = csvData;
            _poolDataLoaded = true;
        }
    }

    IEnumerator GetCerfaPdfRequest(string uri)
    {
        // The fixed file name means each successful download overwrites the previous copy in the
        // persistent data folder.
        string savePath = Path.Combine(Application.persistentDataPath, "cerfa.pdf");
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // This is the key part — stream directly to disk
            webRequest.downloadHandler = new DownloadHandlerFile(savePath);
            yield return webRequest.SendWebRequest();
            
            // On failure the flag stays false and a later check call retries. Whatever the file
            // handler left at savePath is not removed here.
            if (webRequest.result != UnityWebRequest.Result.Success)
            {
                Debug.LogError("Download Cerfa pdf failed: " + webRequest.error);
            }
            else
            {
                Debug.Log("PDF saved to: " + savePath);
                // The flag only reports success. The PDF content is reached through the file at
                // savePath, not through this class.
                _cerfaDataLoaded = true;
            }
        }
    }
}
