using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using NetSignRepository;
using Xunit;

namespace NetSign.Tests
{
    /// <summary>
    /// The tests that share the program's state (the local repository, the certificate store, the
    /// case database, the service address, the add-in's globals) run one at a time, in this collection.
    /// </summary>
    [CollectionDefinition("NetSign")]
    public class NetSignCollection : ICollectionFixture<RepositoryFolder>, ICollectionFixture<LegalNetLib.LegalDatabase>, ICollectionFixture<NetSignServiceStandIn>
    {
    }

    /// <summary>
    /// The local repository in a folder of the tests' own.
    /// </summary>
    public class RepositoryFolder
    {
        public RepositoryFolder()
        {
            Helper.CommonPath = Path.Combine(Path.GetTempPath(), "NetSignTests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(Helper.CommonPath);
        }
    }

    /// <summary>
    /// The NetSign service stand-in on a free loopback port, with the client's setting pointing at it.
    /// </summary>
    public class NetSignServiceStandIn : IDisposable
    {
        public readonly string SuggestionsFile = Path.GetTempFileName();
        private readonly HttpListener service;

        public NetSignServiceStandIn()
        {
            int port = FreePort();
            service = NetSignService.Program.Start(port, SuggestionsFile);
            var settings = typeof(Helper).Assembly.GetType("NetSignRepository.Properties.Settings");
            var current = (System.Configuration.ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null);
            current["NetSignRepository_NetSignWebServices_NetSignWS"] = string.Format("http://127.0.0.1:{0}/NetSignWS.asmx", port);
        }

        public static int FreePort()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        public void Dispose()
        {
            service.Close();
        }
    }
}
