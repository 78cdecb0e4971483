using System;
using System.Collections.Generic;
using NetSignWordAddin.Public;

namespace NetSignWordAddin
{
    public partial class ThisAddIn
    {
        private static readonly Dictionary<string, string> WordVersions = new Dictionary<string, string>
        {
            { "12.0", "2007" }, { "14.0", "2010" }, { "15.0", "2013" }, { "16.0", "2016" },
        };

        private void ThisAddIn_Startup(object sender, EventArgs e)
        {
            WordExtender.WordApp = Application;
            string version;
            WordExtender.WordVersion = WordVersions.TryGetValue(Application.Version, out version) ? version : Application.Version;
            try
            {
                Helper.InitAddinEnv();
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
            }
        }

        private void ThisAddIn_Shutdown(object sender, EventArgs e)
        {
        }

        private void InternalStartup()
        {
            Startup += ThisAddIn_Startup;
            Shutdown += ThisAddIn_Shutdown;
        }
    }
}
