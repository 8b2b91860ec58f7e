/*
 * Checks MyWebRequest's GET and POST helpers against LoopbackServer. That server listens on a free
 * loopback port, serves one request on a background thread, and records the body and Authorization
 * header it received. Tests read those recorded values only after Dispose, which joins the thread
 * so its writes are finished. The pause option splits the answer into two flushed writes, so the
 * client must read to the end of the stream and not stop after the first chunk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BelvaTra.MyWebRequest;
using Xunit;

namespace PointlessResistance.Tests
{
    /// <summary>
    /// A one-request HTTP server on 127.0.0.1 that answers with a fixed body and keeps what it got.
    /// With a pause, the body goes out in two parts that far apart.
    /// </summary>
    internal sealed class LoopbackServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        public string Url { get; private set; }
        public string ReceivedBody { get; private set; }
        public string ReceivedAuthorization { get; private set; }

        public LoopbackServer(string answer, int pause = 0)
        {
            // The trailing slash is required because HttpListener prefixes must end with "/".
            Url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            thread = new Thread(() =>
            {
                // GetContext blocks until a request arrives, so the thread waits here while the
                // test makes its call.
                HttpListenerContext context = listener.GetContext();
                ReceivedAuthorization = context.Request.Headers["Authorization"];
                // A path containing "auth" that arrives without credentials gets a 401 with a
                // Basic challenge. The client then retries with credentials, and the second
                // GetContext accepts that retry.
                if (ReceivedAuthorization == null && context.Request.Url.AbsolutePath.Contains("auth"))
                {
                    context.Response.StatusCode = 401;
                    context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"test\"");
                    context.Response.Close();
                    context = listener.GetContext();
                    ReceivedAuthorization = context.Request.Headers["Authorization"];
                }
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                    ReceivedBody = reader.ReadToEnd();
                byte[] data = Encoding.UTF8.GetBytes(answer);
                // With a pause, half the bytes go out first and the rest after the sleep:
                // "a\r\nb\r\nc" is 7 UTF-8 bytes, sent as 3 then 4. Without a pause, sent is 0,
                // the first write is empty, and the whole body goes in the second write.
                int sent = pause > 0 ? data.Length / 2 : 0;
                context.Response.OutputStream.Write(data, 0, sent);
                context.Response.OutputStream.Flush();
                Thread.Sleep(pause);
                context.Response.OutputStream.Write(data, sent, data.Length - sent);
                context.Response.Close();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public static int FreePort()
        {
            // Binding to port 0 lets the operating system pick an unused port. Reading the port
            // back and stopping the probe frees it for the caller.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            // Waits up to five seconds so the Received values are complete before they are read.
            // Join on a thread that has already ended returns at once.
            thread.Join(5000);
            listener.Close();
        }
    }

    public class MyWebRequestTests
    {
        [Fact]
        public void GetJoinsLinesOrKeepsLineFeeds()
        {
            // Without the flag, lines come back joined with nothing between them. With true, every
            // line ends in "\n", including the last.
            using (LoopbackServer server = new LoopbackServer("a\r\nb"))
                Assert.Equal("ab", MyWebRequest.GetUrlResponse(server.Url));
            using (LoopbackServer server = new LoopbackServer("a\r\nb"))
                Assert.Equal("a\nb\n", MyWebRequest.GetUrlResponse(server.Url, true));
            using (LoopbackServer server = new LoopbackServer("a\r\nb\r\nc", 300))
                Assert.Equal("abc", MyWebRequest.GetUrlResponse(server.Url));
        }

        [Fact]
        public void GetSendsBasicAuthCredentials()
        {
            using (LoopbackServer server = new LoopbackServer("ok"))
            {
                Assert.Equal("ok", MyWebRequest.GetUrlResponse(server.Url + "auth", "user", "secret"));
                // Disposing inside the using block joins the server thread, so
                // ReceivedAuthorization is set before it is compared.
                server.Dispose();
                // The expected header is "Basic " followed by the Base64 of "user:secret" in
                // ASCII, as the Basic scheme defines.
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("user:secret")), server.ReceivedAuthorization);
            }
        }

        [Fact]
        public void PostSendsEscapedBody()
        {
            using (LoopbackServer server = new LoopbackServer("done"))
            {
                List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
                values.Add(new KeyValuePair<string, string>("a", "1+2"));
                values.Add(new KeyValuePair<string, string>("b", "x@y/z"));
                values.Add(new KeyValuePair<string, string>("c", "5 Ω"));
                Assert.Equal("done", MyWebRequest.PostUrlResponse(server.Url, values));
                server.Dispose();
                // This exact string pins the escaping PostUrlResponse applies to keys, values and
                // separators. The space and the non-ASCII character pass through unchanged.
                Assert.Equal("$07a$061$012$07b$06x$05y$04z$07c$065 Ω", server.ReceivedBody);
            }
        }

        [Fact]
        public void UnreachableServerThrows()
        {
            // Nothing normally listens on loopback port 1, so the connection fails. Assert.Throws
            // requires the thrown type to be exactly System.Exception, not a subclass.
            Assert.Throws<Exception>(() => MyWebRequest.GetUrlResponse("http://127.0.0.1:1/"));
        }
    }
}
