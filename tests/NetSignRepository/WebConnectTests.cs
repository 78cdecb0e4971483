using System.IO;
using NetSignRepository;
using NetSignRepository.Model;
using NetSignRepository.NetSignWebServices;
using Xunit;

namespace NetSign.Tests.NetSignRepository
{
    /// <summary>
    /// WebConnect against the stand-in service, which refuses every licence call.
    /// </summary>
    [Collection("NetSign")]
    public class WebConnectTests
    {
        private readonly NetSignServiceStandIn service;

        public WebConnectTests(NetSignServiceStandIn service)
        {
            this.service = service;
        }

        [Fact]
        public void RegistrationIsRefusedAndSuggestionsArrive()
        {
            var customer = new NewCustomer { Email = "a@b.example", Name = "כהן", Phone = "03", ClientID = "id", ClientNum = "num" };
            string error;
            Assert.False(WebConnect.AddNewCustomer(ref customer, out error));
            // The refusal text is passed through from the service as it is.
            Assert.Equal("שגיאה כללית", error);

            NetSignKeyFile keys;
            Assert.False(WebConnect.RegisterApp(ref customer, out error, out keys));
            Assert.Equal("קוד רישום לא תואם", error);

            Assert.True(WebConnect.AddSuggestBox("client-7", "הצעה <לשיפור>"));
            Assert.EndsWith("client-7\tהצעה <לשיפור>", File.ReadAllText(service.SuggestionsFile).Trim());
        }
    }
}
