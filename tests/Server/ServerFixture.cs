using System;
using System.Linq;
using System.Net;
using Xunit;

namespace Tests.Server
{
    /// <summary>The stand-in server, started in-process on a free 127.0.0.1 port for one test class.</summary>
    public sealed class ServerFixture : IDisposable
    {
        public readonly HttpListener Listener = StandInServer.Program.Start();
        public string Url => Listener.Prefixes.First();
        public void Dispose() => Listener.Close();
    }
}
