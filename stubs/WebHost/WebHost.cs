// Stand-in for xsp4 (Debian's mono-xsp4 4.2 stops at its start under Mono 6.8: its server classes need the
// TLS types that Mono.Security no longer holds). `WebHost.exe --port N --root DIR` serves the ASP.NET site in
// DIR on 127.0.0.1:N as `xsp4 --port N --root DIR` would: the site runs in its own application domain made by
// System.Web's ApplicationHost (its Web.config, Global.asax, pages and bin/), each HTTP request is handed to
// HttpRuntime with its method, path, query, headers and body, and the answer (status, headers, cookies, body)
// goes back to the client. No HTTPS, no directory listings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    /// <summary>The answer of one request, handed back from the site's domain.</summary>
    [Serializable]
    public class Answer
    {
        public int Status = 200;
        public string StatusText = "OK";
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    /// <summary>The host object in the site's domain.</summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public Answer Process(string method, string page, string query, string[][] headers, byte[] body)
        {
            Request request = new Request(method, page, query, headers, body);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            request.Answer.Body = request.Output.ToArray();
            return request.Answer;
        }
    }

    /// <summary>One request as System.Web reads it.</summary>
    public class Request : SimpleWorkerRequest
    {
        private readonly string method;
        private readonly string page;
        private readonly string[][] headers;
        private readonly byte[] body;
        public readonly Answer Answer = new Answer();
        public readonly MemoryStream Output = new MemoryStream();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public Request(string method, string page, string query, string[][] headers, byte[] body)
            : base(page, query, new StringWriter())
        {
            this.method = method;
            this.page = page;
            this.headers = headers;
            this.body = body;
        }

        public override string GetHttpVerbName() { return method; }

        // the whole path names the file (pages in sub-folders too), no path info
        public override string GetUriPath() { return "/" + page; }
        public override string GetFilePath() { return "/" + page; }
        public override string GetPathInfo() { return ""; }


        private string Header(string name)
        {
            foreach (string[] h in headers)
                if (string.Equals(h[0], name, StringComparison.OrdinalIgnoreCase))
                    return h[1];
            return null;
        }

        public override string GetKnownRequestHeader(int index) { return Header(GetKnownRequestHeaderName(index)); }
        public override string GetUnknownRequestHeader(string name) { return Header(name); }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> unknown = new List<string[]>();
            foreach (string[] h in headers)
                if (GetKnownRequestHeaderIndex(h[0]) < 0)
                    unknown.Add(h);
            return unknown.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetTotalEntityBodyLength() { return body.Length; }
        public override int GetPreloadedEntityBodyLength() { return body.Length; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Answer.Status = statusCode;
            Answer.StatusText = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            Answer.Headers.Add(new string[] { GetKnownResponseHeaderName(index), value });
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Answer.Headers.Add(new string[] { name, value });
        }

        public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            byte[] data = File.ReadAllBytes(filename);
            Output.Write(data, (int)offset, (int)(length < 0 ? data.Length - offset : length));
        }

        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest() { Done.Set(); }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8080;
            string root = Directory.GetCurrentDirectory();
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                if (args[i] == "--root") root = Path.GetFullPath(args[i + 1]);
            }
            // the site's domain loads the host from the site's bin/, as System.Web hosts are found
            string own = typeof(Host).Assembly.Location;
            string copy = Path.Combine(Path.Combine(root, "bin"), Path.GetFileName(own));
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) < File.GetLastWriteTimeUtc(own))
                File.Copy(own, copy, true);
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Listening on port: {0}, root: {1}", port, root);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Serve(host, context); });
            }
        }

        private static void Serve(Host host, HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            try
            {
                List<string[]> headers = new List<string[]>();
                foreach (string name in request.Headers.AllKeys)
                    headers.Add(new string[] { name, request.Headers[name] });
                MemoryStream body = new MemoryStream();
                if (request.HasEntityBody)
                    request.InputStream.CopyTo(body);
                string page = request.Url.AbsolutePath.TrimStart('/');
                string query = request.Url.Query.TrimStart('?');
                Answer answer = host.Process(request.HttpMethod, page, query, headers.ToArray(), body.ToArray());
                response.StatusCode = answer.Status;
                response.StatusDescription = answer.StatusText;
                foreach (string[] h in answer.Headers)
                {
                    if (string.Equals(h[0], "Content-Length", StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (string.Equals(h[0], "Content-Type", StringComparison.OrdinalIgnoreCase))
                        response.ContentType = h[1];
                    else if (string.Equals(h[0], "Location", StringComparison.OrdinalIgnoreCase))
                        response.RedirectLocation = h[1];
                    else
                        response.AppendHeader(h[0], h[1]);
                }
                response.ContentLength64 = answer.Body.Length;
                response.OutputStream.Write(answer.Body, 0, answer.Body.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }
    }
}
