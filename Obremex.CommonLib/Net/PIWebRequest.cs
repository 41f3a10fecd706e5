using System;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Text;

namespace Obremex.CommonLib.Net
{
    /// <summary>
    /// Plain HTTP requests that answer with text.
    /// </summary>
    public class PIWebRequest
    {
        /// <summary>
        /// Time allowed for one attempt, in milliseconds.
        /// </summary>
        public int Timeout { get; set; }

        public PIWebRequest()
        {
            Timeout = 30000;
        }

        /// <summary>
        /// GETs url, or POSTs postData (form encoded) when it is not null, and returns the reply
        /// decoded with the named encoding. Tries up to retry times (at least once); "" when every
        /// attempt fails. With noCache the reply is never taken from a cache.
        /// </summary>
        public string getStringData(string url, string postData, string encoding, int retry, bool noCache)
        {
            Encoding enc = Encoding.GetEncoding(string.IsNullOrEmpty(encoding) ? "utf-8" : encoding);
            int attempts = Math.Max(1, retry);
            for (int i = 0; i < attempts; i++)
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.Timeout = Timeout;
                    request.ReadWriteTimeout = Timeout;
                    if (noCache)
                    {
                        request.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                    }
                    if (postData != null)
                    {
                        byte[] body = enc.GetBytes(postData);
                        request.Method = "POST";
                        request.ContentType = "application/x-www-form-urlencoded";
                        request.ContentLength = body.Length;
                        using (Stream stream = request.GetRequestStream())
                        {
                            stream.Write(body, 0, body.Length);
                        }
                    }
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), enc))
                    {
                        return reader.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    App.Log.OutputInfo(string.Format("{0}: {1}", url, ex.Message));
                }
            }
            return "";
        }
    }
}
