// Stand-in for the update server that BelvaTra.Updater asks; the real one cannot be had.
// It listens on 127.0.0.1 and computes its answers from a folder of releases:
//   GET api/GetNextVersion/{version}            the newest {version}.zip above the asked one, else the asked one
//   GET api/GetChangeLog/{version}/{language}   changelog.xml's versions above the asked one
//   GET {version}.zip                           that file
// changelog.xml: <changelog><version number="1.1.0.0" date="..."><change><type>Feature</type>
// <author>..</author><description>..</description></change></version></changelog>
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace UpdateServer
{
    public class UpdateServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _folder;

        public UpdateServer(int port, string folder)
        {
            _folder = folder;
            // The updater names the server as localhost; both names are this machine's loopback.
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: UpdateServer.exe PORT RELEASE-FOLDER");
                Environment.Exit(2);
            }
            UpdateServer server = new UpdateServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("Serving {0} on port {1}", Path.GetFullPath(args[1]), args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            // The updater joins the server's address and "/api/..." into a double slash.
            string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            byte[] body;
            if (parts.Length == 3 && parts[0] == "api" && parts[1] == "GetNextVersion")
                body = Encoding.UTF8.GetBytes(NextVersion(new Version(parts[2])).ToString());
            else if (parts.Length == 4 && parts[0] == "api" && parts[1] == "GetChangeLog")
                body = Encoding.UTF8.GetBytes(ChangeLog(new Version(parts[2])));
            else if (parts.Length == 1 && parts[0].EndsWith(".zip") && File.Exists(Path.Combine(_folder, parts[0])))
                body = File.ReadAllBytes(Path.Combine(_folder, parts[0]));
            else
            {
                context.Response.StatusCode = 404;
                return;
            }
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        private Version NextVersion(Version asked)
        {
            Version newest = asked;
            foreach (string zip in Directory.GetFiles(_folder, "*.zip"))
            {
                Version version;
                if (Version.TryParse(Path.GetFileNameWithoutExtension(zip), out version) && version > newest)
                    newest = version;
            }
            return newest;
        }

        private string ChangeLog(Version asked)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(_folder, "changelog.xml"));
            XmlElement root = doc.DocumentElement;
            Version recent = asked;
            XmlNodeList versions = root.SelectNodes("version");
            XmlElement[] copy = new XmlElement[versions.Count];
            for (int i = 0; i < copy.Length; i++)
                copy[i] = (XmlElement)versions[i];
            foreach (XmlElement version in copy)
            {
                Version number = new Version(version.GetAttribute("number"));
                if (number <= asked)
                    root.RemoveChild(version);
                else if (number > recent)
                    recent = number;
            }
            root.SetAttribute("recentversion", recent.ToString());
            return doc.OuterXml;
        }
    }
}
