// Stand-in for the Unity engine's web requests, not the engine: a real form POST over HTTP. The
// code's host game-server.example is pointed by the setting GAME_SERVER (host:port, by default
// 127.0.0.1:8080) at this machine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int value) => AddField(fieldName, value.ToString());
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        private static readonly HttpClient client = new HttpClient();
        private string url;
        private WWWForm form;
        private Task<(int status, string body)> reply;
        private int sentFrame;

        public static UnityWebRequest Post(string url, WWWForm form) => new UnityWebRequest { url = url, form = form };

        /// <summary>Starts the request; it is done on a later frame at the earliest.</summary>
        public void SendWebRequest()
        {
            string address = "http://" + url.Replace("game-server.example", Environment.GetEnvironmentVariable("GAME_SERVER") ?? "127.0.0.1:8080");
            sentFrame = Host.frame;
            reply = Task.Run(async () =>
            {
                HttpResponseMessage response = await client.PostAsync(address, new FormUrlEncodedContent(form.fields));
                return ((int)response.StatusCode, await response.Content.ReadAsStringAsync());
            });
            Host.requests.Add(reply);
        }

        public bool isDone => reply != null && reply.IsCompleted && Host.frame > sentFrame;
        public bool isHttpError => isDone && reply.IsCompletedSuccessfully && reply.Result.status >= 400;
        public DownloadHandler downloadHandler => new DownloadHandler { text = isDone && reply.IsCompletedSuccessfully ? reply.Result.body : "" };
    }

    public class DownloadHandler
    {
        public string text { get; internal set; }
    }
}
