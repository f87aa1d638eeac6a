// Stand-in for the HTTP library: a web request and its response, built on System.Net (Mono honours the http_proxy setting).
using System;
using System.IO;
using System.Net;

namespace HTTP
{
    public class WebRequest
    {
        private readonly string url;

        public WebRequest(string url)
        {
            this.url = url;
        }

        // Throws a WebException when the server cannot be reached or answers with an error.
        // Mono's HttpWebRequest takes its proxy from the http_proxy and no_proxy settings.
        public System.Net.WebResponse GetResponse()
        {
            return System.Net.WebRequest.Create(url).GetResponse();
        }
    }

    public class WebResponse
    {
        public System.Net.WebResponse Value { get; set; }

        public string GetString()
        {
            using (StreamReader reader = new StreamReader(Value.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        public void Close()
        {
            if (Value != null)
                Value.Close();
            Value = null;
        }
    }
}
