// Stand-in for the Unity engine: WWW downloads for real (http, https, file://), JsonUtility, yield instructions.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> download;

        public WWW(string url) { download = Fetch(url); }

        static async Task<byte[]> Fetch(string url)
        {
            var uri = new Uri(url);
            if (uri.IsFile) return await File.ReadAllBytesAsync(uri.LocalPath);
            return await http.GetByteArrayAsync(uri);
        }

        public bool isDone { get { return download.IsCompleted; } }
        /// <summary>Empty until done, and empty when the download failed.</summary>
        public byte[] bytes { get { return download.IsCompletedSuccessfully ? download.Result : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture { get { return new Texture2D(bytes); } }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class JsonUtility
    {
        /// <summary>Fills the public fields of a [Serializable] class from JSON.</summary>
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }
}
