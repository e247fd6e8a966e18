using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace CoilSelectorAssembly.Mocks
{
    /// <summary>
    /// Transport of the pricing link (RecordValue): prepares the password field of the form-style
    /// request body and posts the body to the pricing server.
    /// </summary>
    public static class ClientException
    {
        /// <summary>
        /// The password is the one body field the caller does not URL-encode itself, so it is
        /// URL-encoded here like the others.
        /// </summary>
        public static string InitIssuer(string password)
        {
            return HttpUtility.UrlEncode(password);
        }

        /// <summary>
        /// Posts the body with the given content type and returns the reply text. The timeout, in
        /// milliseconds, applies to the connection and to each read and write; network and HTTP
        /// errors are thrown as WebException.
        /// </summary>
        public static string VerifyIssuer(string serverUrl, string body, string contentType, int timeoutMs)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(serverUrl));
            request.Method = WebRequestMethods.Http.Post;
            request.Proxy = WebRequest.DefaultWebProxy;
            request.ContentType = contentType;
            request.Timeout = timeoutMs;
            request.ReadWriteTimeout = timeoutMs;
            // The values are URL-encoded by the caller, so the body is plain text.
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            request.ContentLength = bytes.Length;
            Stream stream = request.GetRequestStream();
            try
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            finally
            {
                stream.Close();
            }
            WebResponse response = request.GetResponse();
            try
            {
                StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                return reader.ReadToEnd();
            }
            finally
            {
                response.Close();
            }
        }
    }
}
