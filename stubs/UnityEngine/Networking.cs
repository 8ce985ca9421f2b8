// Stand-in for the Unity engine: the few UnityWebRequest and WWWForm members that a form post
// needs, handing on to HttpClient. Completion is reported on the main loop, during a frame.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress,
            Success,
            ConnectionError,
            ProtocolError
        }

        static readonly HttpClient client = new HttpClient();
        readonly string url;
        readonly WWWForm form;

        UnityWebRequest(string url, WWWForm form)
        {
            this.url = url;
            this.form = form;
        }

        public int timeout { get; set; }
        public Result result { get; private set; }
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Post(string uri, WWWForm form) { return new UnityWebRequest(uri, form); }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation();
            int generation = Engine.Generation;
            Task.Run(async () =>
            {
                using (var cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource())
                {
                    try
                    {
                        var response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields), cancel.Token);
                        downloadHandler.text = await response.Content.ReadAsStringAsync();
                        result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
                        if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                    catch (OperationCanceledException)
                    {
                        result = Result.ConnectionError;
                        error = "Request timeout";
                    }
                    catch (Exception e)
                    {
                        result = Result.ConnectionError;
                        error = "Cannot connect to destination host (" + e.Message + ")";
                    }
                }
                // An answer to a request made before the host's last Reset is dropped.
                Engine.MainThread.Enqueue(() => { if (generation == Engine.Generation) operation.Complete(); });
            });
            return operation;
        }

        /// <summary>
        /// Dispose does nothing in this stub, while Unity's Dispose releases the request's native
        /// resources.
        /// </summary>
        public void Dispose() { }
    }
}
