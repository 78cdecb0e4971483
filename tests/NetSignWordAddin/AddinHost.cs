using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using NetSignRepository;
using NetSignRepository.Forms;
using NetSignWordAddin;

namespace NetSign.Tests.NetSignWordAddin
{
    /// <summary>
    /// The add-in loaded as Word loads it, in the Word stand-in, on a document of the tests' own;
    /// at its start the user fills in the registration form once, is refused, and cancels.
    /// </summary>
    public class AddinHost
    {
        public static readonly Lazy<AddinHost> Started = new Lazy<AddinHost>(() =>
        {
            AddinHost host = null;
            Ui.Run(() => host = new AddinHost());
            return host;
        });

        public readonly Microsoft.Office.Interop.Word.Application Word = new Microsoft.Office.Interop.Word.Application();
        public readonly ThisAddIn AddIn;
        public readonly RibbonLegal Ribbon;
        public readonly string DocumentPath = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "NetSignDocs", Guid.NewGuid().ToString())).FullName, "בקשה לדחייה.docx");
        public string RefusalShown;

        private AddinHost()
        {
            LocalRepository.SetValue(LocalRepository.RepositoryKey.UserEmail, "");
            Document document = Word.Documents.Add();
            document.Content.Text = "בקשה לדחיית מועד דיון\rביום 12/05/2026 הוגשה התביעה.";
            document.SaveAs2(DocumentPath);

            AddIn = new ThisAddIn(new Microsoft.Office.Tools.Word.ApplicationFactory(), Word);
            Ribbon = (RibbonLegal)AddIn.CreateRibbonObjects()[0];
            int shown = 0;
            Ui.When<frmNewCustomer>(form =>
            {
                if (++shown == 1)
                {
                    Ui.Field<TextBox>(form, "email").Text = "lawyer@office.example";
                    Ui.Field<TextBox>(form, "name").Text = "כהן";
                    return !Ui.Click(form, "אישור");
                }
                RefusalShown = Ui.Field<Label>(form, "error").Text;
                return Ui.Click(form, "ביטול");
            });
            AddIn.OnStartup();
        }

        /// <summary>
        /// Clicks a ribbon button as the user does: its handler runs with the button as sender.
        /// </summary>
        public void Press(string handler, object sender = null)
        {
            Ui.Call(Ribbon, handler, sender, null);
        }

        /// <summary>
        /// A new document with these paragraphs, the active one.
        /// </summary>
        public Document NewDocument(params string[] paragraphs)
        {
            Document document = Word.Documents.Add();
            document.Content.Text = string.Join("\r", paragraphs);
            return document;
        }
    }
}
