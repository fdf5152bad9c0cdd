// Stand-in for the Unity engine (UnityEngine.Networking): web requests, sent for real with HttpClient.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        static readonly HttpClient client = new HttpClient();

        readonly string url, method;
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        volatile bool done;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public UploadHandlerRaw uploadHandler { get; set; }
        public DownloadHandlerBuffer downloadHandler { get; set; }
        public Result result { get; private set; }
        public string error { get; private set; }
        public bool isDone => done;

        public void SetRequestHeader(string name, string value) => headers[name] = value;

        // Starts the request on a worker; the operation is done (and a coroutine waiting on it resumes) once the
        // whole body has been read.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation();
            operation.task = Task.Run(async () =>
            {
                try
                {
                    using var req = new HttpRequestMessage(new HttpMethod(method), url);
                    if (uploadHandler != null) req.Content = new ByteArrayContent(uploadHandler.data);
                    foreach (var h in headers)
                        if (h.Key == "Content-Type") req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using HttpResponseMessage resp = await client.SendAsync(req);
                    byte[] body = await resp.Content.ReadAsByteArrayAsync();
                    if (downloadHandler != null) downloadHandler.data = body;
                    int code = (int)resp.StatusCode;
                    error = code >= 400 ? $"HTTP/{resp.Version.Major}.{resp.Version.Minor} {code} {resp.ReasonPhrase}" : null;
                    result = code >= 400 ? Result.ProtocolError : Result.Success;
                }
                catch (Exception e) { error = e.Message; result = Result.ConnectionError; }
                done = true;
                operation.isDone = true;
            });
            return operation;
        }

        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        // The answer is awaited here (a few seconds at most), so a run takes the same frames every time.
        internal override bool Ready() { task?.Wait(5000); return isDone; }
    }
}
