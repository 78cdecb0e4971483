/*
 * A SOAP client over SoapHttpClientProtocol. Each public method posts one document/literal wrapped
 * call in the service namespace and casts the first returned value. AddSuggestBox and AddNewUser
 * return the service's reply string, and GetMyFileV3 returns a key file deserialized into
 * NetSignKeyFile.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace NetSignRepository.NetSignWebServices
{
    /// <summary>
    /// SOAP client of the vendor's NetSign web service; its address is the setting
    /// NetSignRepository_NetSignWebServices_NetSignWS.
    /// </summary>
    [WebServiceBinding(Name = "NetSignWSSoap", Namespace = NetSignWS.ServiceNamespace)]
    public class NetSignWS : SoapHttpClientProtocol
    {
        public const string ServiceNamespace = "http://tempuri.org/";

        public NetSignWS()
        {
            // The address is read once here; setting Url later points this instance at another
            // server.
            Url = Properties.Settings.Default.NetSignRepository_NetSignWebServices_NetSignWS;
        }

        [SoapDocumentMethod(ServiceNamespace + "AddSuggestBox", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AddSuggestBox(string method, string clientID, string notes)
        {
            // Invoke returns the out values in order, and index 0 is the method's return value, so
            // the cast expects the reply to hold a string.
            return (string)Invoke("AddSuggestBox", new object[] { method, clientID, notes })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "AddNewUser", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string AddNewUser(string method, string email, string name, string phone, string clientID, string clientNum)
        {
            return (string)Invoke("AddNewUser", new object[] { method, email, name, phone, clientID, clientNum })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "GetMyFileV3", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public NetSignKeyFile GetMyFileV3(string method, string activationNumber, string email, string clientNum)
        {
            return (NetSignKeyFile)Invoke("GetMyFileV3", new object[] { method, activationNumber, email, clientNum })[0];
        }
    }

    /// <summary>
    /// The XmlType namespace matches the service namespace, so the response element maps onto these
    /// properties by name.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = NetSignWS.ServiceNamespace)]
    public class NetSignKeyFile
    {
        public string PublicKey { get; set; }
        public string LicenceFile { get; set; }
        public string ErrorCode { get; set; }
    }
}
