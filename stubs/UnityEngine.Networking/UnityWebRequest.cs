// Stand-in for the engine's UnityWebRequest: a GET through HttpClient on the thread pool.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError,
            DataProcessingError
        }

        private static readonly HttpClient Client = new HttpClient();

        private readonly string url;
        private Task task;

        private UnityWebRequest(string url)
        {
            this.url = url;
        }

        public string error { get; private set; }

        public long responseCode { get; private set; }

        public Result result { get; private set; } = Result.InProgress;

        public DownloadHandler downloadHandler { get; set; }

        public bool isDone => task != null && task.IsCompleted;

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            task = Task.Run(Run);
            return new UnityWebRequestAsyncOperation(this);
        }

        private async Task Run()
        {
            byte[] body;
            try
            {
                using (HttpResponseMessage response = await Client.GetAsync(url))
                {
                    responseCode = (long)response.StatusCode;
                    body = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        error = string.Format("HTTP/{0}.{1} {2} {3}", response.Version.Major, response.Version.Minor, responseCode, response.ReasonPhrase);
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                result = Result.ConnectionError;
                return;
            }
            try
            {
                downloadHandler?.ReceiveData(body);
                result = error == null ? Result.Success : Result.ProtocolError;
            }
            catch (Exception e)
            {
                error = e.Message;
                result = Result.DataProcessingError;
            }
        }

        /// <summary>
        /// Does nothing here; Unity's Dispose frees the request and, by default, its download
        /// handler.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
