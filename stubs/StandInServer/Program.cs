// Stand-in for the outside servers of both parts, on 127.0.0.1 only: the account service (the licence server
// behind NewRegisterBuyHelper.AccountDomain, AccountService.cs) and the purchase service (billing behind
// IxdeNia's PurchaseApi.HttpUrl / HttpUrlCommon, PurchaseService.cs). Usage: StandInServer.exe [port]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInServer
{
    public static class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Stand-in server on " + Start(args.Length > 0 ? int.Parse(args[0]) : 8080).Prefixes.First() + " (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts both services on http://127.0.0.1:port/ (port 0: a free one, see Prefixes); Close() stops them.</summary>
        public static HttpListener Start(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() => Serve(listener)) { IsBackground = true }.Start();
            return listener;
        }

        static void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    var req = ctx.Request;
                    string body;
                    using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                    var path = req.Url.AbsolutePath;
                    Console.WriteLine(req.HttpMethod + " " + req.Url.PathAndQuery);
                    var answer = AccountService.Handle(path, req.HttpMethod, req.Headers["Authorization"], body)
                        ?? PurchaseService.Handle(path, req.QueryString, req.Headers["sec"]);
                    ctx.Response.StatusCode = answer == null ? 404 : 200;
                    var bytes = Encoding.UTF8.GetBytes(answer ?? "");
                    ctx.Response.ContentType = "application/json; charset=utf-8";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e) { Console.WriteLine(e); ctx.Response.StatusCode = 500; }
                finally { ctx.Response.Close(); }
            }
        }
    }
}
