using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.IO;
using System.Net;


namespace BelvaTra.MyWebRequest
{
    public class MyWebRequest
    {
        public MyWebRequest()
        {
        }
        /// <summary>
        /// Get web request response.
        /// </summary>
        /// <param name="url">Target url.</param>
        /// <param name="username">Basic auth username.(Can be null).</param>
        /// <param name="password">Basic auth password.(Can be null).</param>
        /// <param name="bReturnLinefeed">Whether the response string has linefeed or not.</param>
        /// <returns></returns>
        public static string GetUrlResponse(string url, string username, string password, bool bReturnLinefeed)
        {
            string strRes = null;
            try
            {
                // Remote method.
                WebRequest wr = WebRequest.Create(url);

                // Set HTTP Proxy Server, if present to DefaultWebProxy.When you don't want to use proxy set "wr.Proxy=null".
                wr.Proxy = System.Net.WebRequest.DefaultWebProxy;

                // You only need these code when server want Basic Authentication.
                if (null != username || null != password)
                {
                    // If only one of the two is given, the other is passed as null.
                    NetworkCredential nc = new NetworkCredential(username, password);
                    wr.PreAuthenticate = true;
                    wr.Credentials = nc;
                }

                // Get response.
                WebResponse ws = wr.GetResponse();

                // Read response.This may cause "System.Net.WebException" exception,if "ResponseStream "has no string content.
                Encoding srcEncoding = Encoding.GetEncoding("utf-8");
                StreamReader sr = new StreamReader(ws.GetResponseStream(), srcEncoding);
                StringBuilder sb = new StringBuilder();
                // ReadLine returns null only at the end of the stream, also when the body comes in
                // several parts. It strips "\r\n" or "\n", so without bReturnLinefeed all lines
                // run together. With it, every line, including the last, ends in "\n".
                string line;
                while (null != (line = sr.ReadLine()))
                {
                    sb.Append(line);

                    if (bReturnLinefeed)
                    {
                        sb.Append("\n"); 
                    }
                }
                strRes = sb.ToString();

                // Close object.
                ws.Close();
            }
            catch (System.Exception e)
            {
                // Callers always receive a plain System.Exception that carries only the message,
                // not the original type or inner exception.
                throw new System.Exception(e.Message);
            }
            // strRes is set whenever no exception is thrown, so it is non-null here.
            return strRes;
        }

        /// <summary>
        /// Get web request response.
        /// </summary>
        /// <param name="url">Target url.</param>
        /// <param name="username">Basic auth username.(Can be null).</param>
        /// <param name="password">Basic auth password.(Can be null).</param>
        /// <returns></returns>
        public static string GetUrlResponse(string url, string username, string password)
        {
            return GetUrlResponse(url, username, password, false);
        }

        /// <summary>
        /// Get web request response.
        /// </summary>
        /// <param name="url">Target url.</param>
        /// <returns></returns>
        public static string GetUrlResponse(string url)
        {
            return GetUrlResponse(url, null, null, false);
        }

        /// <summary>
        /// Get web request response.
        /// </summary>
        /// <param name="url">Target url.</param>
        /// <param name="bReturnLinefeed">Whether the response string has linefeed or not.</param>
        /// <returns></returns>
        public static string GetUrlResponse(string url, bool bReturnLinefeed)
        {
            return GetUrlResponse(url, null, null, bReturnLinefeed);
        }

        
        /// <summary>
        /// Post web request response.
        /// </summary>
        /// <param name="url">Target url.</param>
        /// <param name="keyValues">Post data.</param>
        /// <returns></returns>
        public static string PostUrlResponse(string url, List<KeyValuePair<String, String>> keyValues)
        {
            string strRes=string.Empty;
            try
            {
                // Remote method && Initialize the request object.
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

                // Set the request's method and content-type.You only need this code when server receives data by "POST" method.
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";

                // Populate post data
                string strPostData = string.Empty;
                // An empty list gives an empty body and a ContentLength of 0.
                foreach (var item in keyValues)
                {
                    // Each pair is prefixed with "&", so a non-empty body always starts with that
                    // separator. Keys and values are inserted as given, with no other encoding.
                    strPostData += "&" + item.Key + "=" + item.Value;
                }
                // Escape special characters before sending.
                strPostData = strPostData.Replace("+", "$01");
                strPostData = strPostData.Replace("#", "$02");
                strPostData = strPostData.Replace("?", "$03");
                strPostData = strPostData.Replace("/", "$04");
                strPostData = strPostData.Replace("@", "$05");
                strPostData = strPostData.Replace("=", "$06");
                // The replacements run after joining, so the "&" and "=" separators are encoded
                // too. For example, "&a=1&b=2" is sent as "$07a$061$07b$062". None of the targets
                // occurs in a "$0N" code, so the order of these Replace calls does not change the
                // result. "$" itself is left as is.
                strPostData = strPostData.Replace("&", "$07");

                // Set total length of the data to send: its UTF-8 bytes.
                req.ContentLength = Encoding.UTF8.GetByteCount(strPostData);

                // Use StreamWriter to write data into RequestStream.
                StreamWriter stmWriter = new StreamWriter(req.GetRequestStream(), new UTF8Encoding(false));
                // UTF-8 without a byte-order mark, so the bytes written are those counted for
                // ContentLength, and a non-ASCII character is sent as itself.
                stmWriter.Write(strPostData);
                stmWriter.Close();

                // Get the response object.
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();

                // Use StreamReader to read data from ResponseStream.
                StreamReader stmReader = new StreamReader(resp.GetResponseStream());
                // This reader uses the default UTF-8 encoding, with byte-order-mark detection.
                strRes = stmReader.ReadToEnd();
                stmReader.Close();
            }
            catch (System.Exception e)
            {
                throw new System.Exception(e.Message);
            }

            return strRes;
        }
    }
}
