using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using LegalNetLib.UIControls;
using LegalNetLib.UIForms;
using NetSign.Tests.NetSignRepository;
using NetSignRepository;
using NetSignRepository.Forms;
using NetSignRepository.Model;
using NetSignRepository.PDF;
using NetSignWordAddin.Forms;
using Org.BouncyCastle.Cms;
using Xunit;
using AddinHelper = NetSignWordAddin.Public.Helper;
using FileIO = NetSignRepository.Shared.FileIO;

namespace NetSign.Tests.NetSignWordAddin
{
    /// <summary>
    /// The ribbon's jobs, each from its button's handler in the Word stand-in.
    /// </summary>
    [Collection("NetSign")]
    public class RibbonTests
    {
        /// <summary>
        /// Every test shares the one add-in started for the process.
        /// </summary>
        private readonly AddinHost host = AddinHost.Started.Value;
        private readonly LegalNetLib.LegalDatabase legal;

        public RibbonTests(LegalNetLib.LegalDatabase legal)
        {
            this.legal = legal;
            // Reopened so the tests' document is the active one again, since other tests add or
            // open documents.
            host.Word.Documents.Open(FileName: host.DocumentPath);
        }

        private static string Newest(DirectoryInfo folder, string pattern)
        {
            // These folders keep files from earlier tests, so the latest write is taken. No match
            // throws.
            return folder.GetFiles(pattern).OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
        }

        [Fact]
        public void StartsDisabledWhenTheServiceRefusesRegistration()
        {
            Assert.False(AddinHelper.IsEnabled);
            Assert.Equal("שגיאה כללית", host.RefusalShown);
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NetSign", "ErrorLog.txt");
            Assert.Contains("LicRegStatus is not ok", File.ReadAllText(log));
        }

        [Fact]
        public void SignForCourtWritesTheSignedFileAndCopiesItsPath()
        {
            // The forms and the clipboard are used on the UI thread.
            Ui.Run(() =>
            {
                var certificate = SigningTests.ImportUserCertificate();
                try
                {
                    // This button puts the path of the .sgn file on the clipboard.
                    Ui.When<frmNetSignFinalize>(form => Ui.Click(form, "העתק את נתיב הקובץ"));
                    host.Press("btnSign_Click");

                    string sgn = Clipboard.GetText();
                    Assert.Equal(Newest(FileIO.GetDirectoryForNetCourtSignDocs(), "*.sgn"), sgn);
                    // The names chain: document, then .pdf, then .sgn.
                    Assert.EndsWith("בקשה לדחייה.docx.pdf.sgn", sgn);
                    var signed = new CmsSignedData(File.ReadAllBytes(sgn));
                    Assert.True(signed.GetSignerInfos().GetSigners().Cast<SignerInformation>().Single().Verify(Org.BouncyCastle.Security.DotNetUtilities.FromX509Certificate(certificate)));
                    var content = new MemoryStream();
                    signed.SignedContent.Write(content);
                    Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(content.ToArray(), 0, 4));
                }
                finally
                {
                    SigningTests.RemoveUserCertificate(certificate);
                }
            });
        }

        [Fact]
        public void PleaButtonBuildsThePleaWithItsAnnex()
        {
            Ui.Run(() =>
            {
                var plea = new PleaDoc();
                plea.Plea = new DocItem { FullName = host.DocumentPath, Name = "בקשה " + Guid.NewGuid().ToString("N").Substring(0, 6), AllPages = true };
                plea.Documents.Add(new DocItem { FullName = PdfTests.MakePdf(Path.GetTempPath(), "annex" + Guid.NewGuid().ToString("N"), 2), Name = "נספח", AllPages = true });
                // A second annex is a document the user has open in Word, with an edit not saved yet.
                string openAnnex = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
                var annex = host.NewDocument("נספח ב");
                annex.SaveAs2(openAnnex);
                annex.Content.Text = "נספח ב מתוקן";
                plea.Documents.Add(new DocItem { FullName = openAnnex, Name = "נספח ב", AllPages = true });
                // Reopening makes the plea document the active one again after the annex was
                // added.
                host.Word.Documents.Open(FileName: host.DocumentPath);
                // The ribbon builds from the plea set-up stored under the document's path.
                LocalRepository.SaveEntity(plea, host.DocumentPath);

                Ui.When<frmSignPlea>(form => Ui.Click(form, "הכן בקשה"));
                Ui.When<frmNetSignFinalize>(form => Ui.Click(form, "סגור"));
                host.Press("btnSignPlea_Click");

                string built = Path.Combine(FileIO.GetDirectoryForPleaDocs().FullName, plea.Plea.Name + ".pdf");
                // Plea page and table of contents, a cover and two pages for the PDF annex, and a
                // cover and one page for the Word annex: 7.
                Assert.Equal(1 + 1 + 1 + 2 + 1 + 1, new PdfWrapper().GetNumberOfPages(built));
                // Building leaves the open annex open, with its unsaved edit.
                Assert.Contains(annex, host.Word.Documents.Cast<Microsoft.Office.Interop.Word.Document>());
                Assert.Equal("נספח ב מתוקן\r", annex.Content.Text);
            });
        }

        [Fact]
        public void PdfSignWritesASignedPdfOfTheDocument()
        {
            // Without a certificate nothing is signed, and no finish dialog says otherwise.
            bool waiting = true, finishShown = false;
            Ui.Run(() => host.Press("btnPdfSignToPdf_Click"));
            // Pumps until the wait form is gone, so the first run has ended before any finish
            // dialog is looked for.
            Ui.Pump(() => { Ui.Run(() => waiting = Application.OpenForms.OfType<frmWait>().Any()); return !waiting; });
            Ui.Run(() => finishShown = Application.OpenForms.OfType<frmNetSignFinalize>().Any(form => form.Visible && Ui.Click(form, "סגור")));
            Assert.False(finishShown);

            var certificate = SigningTests.ImportUserCertificate();
            try
            {
                bool finished = false;
                Ui.Run(() =>
                {
                    // Set only when the click succeeds. The pump below waits for it, since signing
                    // goes on while the UI runs.
                    Ui.When<frmNetSignFinalize>(form => finished = Ui.Click(form, "סגור"));
                    host.Press("btnPdfSignToPdf_Click");
                });
                Ui.Pump(() => finished);

                var fields = new PdfReader(Newest(FileIO.GetDirectoryForPdfSignDocs(), "בקשה לדחייה*.pdf")).AcroFields;
                Assert.True(fields.VerifySignature(fields.GetSignatureNames().Single()).Verify());
            }
            finally
            {
                SigningTests.RemoveUserCertificate(certificate);
            }
        }

        [Fact]
        public void LegalFilingSavesTheDocumentUnderANewCaseRow()
        {
            Ui.Run(() =>
            {
                Ui.When<frmSaveDoc>(LegalNetLib.DialogTests.SaveInTheFirstCase);
                host.Press("btnLegalSaveAs_Click");

                // The active document is now the copy saved in the shared Docs folder as
                // "<id>_<name>". The id is read back to find its row.
                string saved = host.Word.ActiveDocument.FullName.Replace('\\', '/');
                Assert.StartsWith(legal.SharedFolder + "/Docs/", saved);
                Assert.EndsWith("_בקשה לדחייה.docx", saved);
                Assert.True(File.Exists(saved));
                int id = int.Parse(Path.GetFileName(saved.Replace('\\', '/')).Split('_')[0]);
                Assert.Equal(saved, global::LegalNetLib.Core.Events.GetFileAttachedbyActID(id).Replace('\\', '/'));
            });
        }

        [Fact]
        public void LegalOpenOpensTheStoredDocumentFromTheSharedFolder()
        {
            Ui.Run(() =>
            {
                Directory.CreateDirectory(legal.SharedFolder + "/Docs");
                var stored = host.Word.Documents.Add();
                stored.Content.Text = "מכתב התראה";
                stored.SaveAs2(legal.SharedFolder + "/Docs/90_מכתב.docx");
                // The row holds another computer's path, so opening has to map it onto the shared
                // folder.
                legal.Insert("INSERT INTO tblCaseAct (CaseID, ActKindID, ActTeur, DocPath, ActDate) VALUES (1, 1, @p0, @p1, '20260301')", "מכתב שמור", @"\\office-pc\Legal\Docs\90_מכתב.docx");
                host.Word.Documents.Open(FileName: host.DocumentPath);

                Ui.When<frmOpenDoc>(form =>
                {
                    var tv = Ui.Field<TreeView>(Ui.Field<MatterTree>(form, "matterTree1"), "tv");
                    // Returning false until the tree has loaded lets the handler try again.
                    if (tv.Nodes.Count != 1 || tv.Nodes[0].Nodes.Count < 4)
                        return false;
                    // Selected once; later tries only wait for the document list to fill.
                    if (tv.SelectedNode != tv.Nodes[0].Nodes[3])
                        tv.SelectedNode = tv.Nodes[0].Nodes[3];
                    var row = Ui.Field<ListView>(Ui.Field<MatterDocs>(form, "matterDocs1"), "dv").Items.Cast<ListViewItem>()
                        .FirstOrDefault(item => ((global::LegalNetLib.Models.ActModel)item.Tag).Subject == "מכתב שמור");
                    if (row == null)
                        return false;
                    row.Selected = true;
                    return Ui.Click(form, "פתח מסמך");
                });
                host.Press("btnLegalOpen_Click");

                Assert.Equal(legal.SharedFolder + "/Docs/90_מכתב.docx", host.Word.ActiveDocument.FullName.Replace('\\', '/'));
                Assert.Equal("מכתב התראה\r", host.Word.ActiveDocument.Content.Text);
            });
        }
    }
}
