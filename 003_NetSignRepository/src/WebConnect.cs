/*
 * Calls the NetSignWS service proxy for customer sign-up, app registration and suggestions,
 * turning the service's result codes into user-facing messages in lastError. Sign-up and
 * registration report success only when no message was set, and AppActivator shows that message in
 * its dialog on the retry.
 */
using NetSignRepository.Model;
using NetSignRepository.NetSignWebServices;
using System;

namespace NetSignRepository
{
    public class WebConnect
    {
        const string SERVICE_URL = "http://services.example/NetSignWS.asmx";

        /// <summary>
        /// Any exception, including a connection failure, is logged and gives false.
        /// </summary>
        public static bool AddSuggestBox(string clientID, string notes)
        {
            try
            {
                using (var ws = new NetSignWebServices.NetSignWS())
                {
                 
                    ws.AddSuggestBox("simplemethod", clientID,notes);
                }
                return true;
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Each known result code sets lastError, and a later match overwrites an earlier one. A
        /// null or empty result gives the connection-error message. EXIST is an error only when the
        /// customer has no activation number. Any other result counts as success and becomes the
        /// activation number, so a result of "A1" returns true with ActivationNumber "A1".
        /// </summary>
        public static bool AddNewCustomer(ref NewCustomer newCustomer, out string lastError)
        {
            lastError = "";
            var ws = new NetSignWebServices.NetSignWS();
     
            var result = ws.AddNewUser("simplemethod", newCustomer.Email, newCustomer.Name, newCustomer.Phone
                                            , newCustomer.ClientID, newCustomer.ClientNum);
            if (result == null)
                result = "";

            if (result.ToUpper() == "ERR")
                lastError = "שגיאה כללית";
            if (result == "0")
                lastError = "שגיאה כללית";
            if (result == "-1")
                lastError = "שגיאת הקמת משתמש";
            if (result == "EMAIL_BAD")
                lastError = "כתובת מייל לא חוקית";
            if (string.IsNullOrEmpty(result))
                lastError = "שגיאת חיבור לשרת. אנא נסה שנית";

            if (result.ToUpper() == "EXIST" & string.IsNullOrEmpty(newCustomer.ActivationNumber))
                lastError = "המשתמש כבר קיים. חובה להקליד את קוד הרישום שניתן לך";

            if (result == "LOCAL_CODE_EMAIL_ERROR")
                lastError = "שגיאה. קוד לא תואם למשתמש קיים";




            ws.Dispose();
            if (lastError.Length > 0)
                return false;

            // On EXIST the activation number typed by the user is kept and sent to RegisterApp.
            if (result != "EXIST")
                newCustomer.ActivationNumber = result;
            return true;
        }


        /// <summary>
        /// Requests the license file with the activation number, email and ClientNum. It returns
        /// false with a message for a null response, a listed ErrorCode, or an empty ErrorCode
        /// together with an empty LicenceFile. An ErrorCode not in the list sets no message.
        /// </summary>
        public static bool RegisterApp(ref NewCustomer newCustomer, out string lastError, out NetSignKeyFile responseKeyFile)
        {
            lastError = "";
            var ws = new NetSignWebServices.NetSignWS();
     
            
            responseKeyFile = ws.GetMyFileV3("simplemethod", newCustomer.ActivationNumber, newCustomer.Email, newCustomer.ClientNum);
            if (responseKeyFile == null)
                lastError ="שגיאת חיבור לשרת רישום";
            else
            {
                if (responseKeyFile.ErrorCode == "PAIR Error")
                    lastError ="קוד רישום לא תואם";
                if (responseKeyFile.ErrorCode == "WHITE")
                    lastError ="קוד רישום פג תוקף";
                if (responseKeyFile.ErrorCode == "UNEXPECTED Error")
                    lastError = "שגיאת רישום בלתי צפויה";
                if (string.IsNullOrEmpty(responseKeyFile.ErrorCode) && string.IsNullOrEmpty(responseKeyFile.LicenceFile))
                    lastError = "שגיאת חיבור לשרת רישום";
            }

            ws.Dispose();
            ws = null;
            if (lastError.Length > 0)
                return false;

            return true;
        }


    }
}
