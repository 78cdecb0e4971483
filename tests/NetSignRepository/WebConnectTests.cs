using System.IO;
using System.Net;
using System.Net.Sockets;
using NetSignRepository;
using NetSignRepository.Model;
using NetSignRepository.NetSignWebServices;
using Xunit;

namespace NetSign.Tests.NetSignRepository
{
    /// <summary>
    /// WebConnect against the stand-in service, which refuses every licence call.
    /// </summary>
    public class WebConnectTests : System.IDisposable
    {
        private readonly HttpListener service;
        private readonly string suggestions = Path.GetTempFileName();

        public WebConnectTests()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            service = NetSignService.Program.Start(port, suggestions);
            var settings = typeof(NetSignWS).Assembly.GetType("NetSignRepository.Properties.Settings");
            var current = (System.Configuration.ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null);
            current["NetSignRepository_NetSignWebServices_NetSignWS"] = string.Format("http://127.0.0.1:{0}/NetSignWS.asmx", port);
        }

        public void Dispose()
        {
            service.Close();
        }

        [Fact]
        public void RegistrationIsRefusedAndSuggestionsArrive()
        {
            var customer = new NewCustomer { Email = "a@b.example", Name = "כהן", Phone = "03", ClientID = "id", ClientNum = "num" };
            string error;
            Assert.False(WebConnect.AddNewCustomer(ref customer, out error));
            Assert.Equal("שגיאה כללית", error);

            NetSignKeyFile keys;
            Assert.False(WebConnect.RegisterApp(ref customer, out error, out keys));
            Assert.Equal("קוד רישום לא תואם", error);

            Assert.True(WebConnect.AddSuggestBox("client-7", "הצעה <לשיפור>"));
            Assert.Equal("client-7\tהצעה <לשיפור>", File.ReadAllText(suggestions).Trim());
        }
    }
}
