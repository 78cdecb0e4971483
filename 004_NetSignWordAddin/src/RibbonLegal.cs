/*
 * Handles every click on the add-in's ribbon tab and Office menu, and each handler runs under its
 * own try/catch so a failure is logged through Public.Helper.ErrLog, and sometimes shown in a
 * message box, instead of reaching Word. Most signing handlers first pass
 * Public.Helper.AssertLicence, then save or export the active Word document and hand its path to a
 * UI worker such as PdfSignMaker or PleaMaker. The court-signing flow in SignDoc exports the
 * document to PDF, signs it into a ".sgn" file beside it, and deletes the intermediate PDF. The
 * Legal functions move documents between Word and the Legal store, either through DocWorkFlow
 * dialogs or through a LegalComBridge.Bridge object, and then use Word's own Open or SaveAs2.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.Word;
using NetSignRepository;


using NetSignRepository.Shared;
using NetSignRepository.Sign;
using NetSignWordAddin.Public;
using NetSignWordAddin.WordWorkers;
using LegalNetLib.Models;
using LegalNetLib.WorkFlow;
using LegalNetLib.Core;

namespace NetSignWordAddin
{
    public partial class RibbonLegal
    {
        private void btnSign_Click(object sender, RibbonControlEventArgs e)
        {
            // The licence check sits outside the try, so a refused licence returns before the
            // button is disabled.
            if (!Public.Helper.AssertLicence()) { return; }

            try
            {
                // The button stays disabled while signing runs, and the finally block turns it
                // back on even when signing throws.
                btnSign.Enabled = false;

                FileInfo NetSignFile = SignDoc(ShowFolderWhenFinish: false);

                // NetSignFile is null whenever SignDoc gave up, and it is still passed on as it
                // is.
                UI.PostActionMaker.PostAction(NetSignFile);

            }
            catch (Exception ex)
            {
                MessageBox.Show("שים לב! ארעה שגיאה בעת חתימת המסמך לנט המשפט\n\n" + ex.Message, "נט-סיין", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Public.Helper.ErrLog(ex);
            }
            finally
            {
                btnSign.Enabled = true;
            }//try
        }


        /// <summary>
        /// Returns null when the export yields no file, when the signer reports failure, or when
        /// the ".sgn" file was not created. ShowFolderWhenFinish only opens the output folder after
        /// a successful signature.
        /// </summary>
        private FileInfo SignDoc(bool ShowFolderWhenFinish = false)
        {
            FileInfo expfi = Public.WordExtender.ExportDocToPdf();
            if (expfi == null) { return null; }
            if (!File.Exists(expfi.FullName)) { return null; }

            // The signature is written next to the exported PDF under the PDF's full name plus
            // ".sgn", so "Brief.pdf" becomes "Brief.pdf.sgn".
            string signFile = Path.Combine(expfi.Directory.FullName, expfi.Name + ".sgn");
            SignerNetCourt snc = new SignerNetCourt();

            var res = snc.Sign(expfi.FullName, signFile);

            FileInfo signed = new FileInfo(signFile);

            // The exported PDF is deleted before the result is checked, so it is removed on
            // failure as well as on success.
            FileIO.DeleteFileSafe(expfi.FullName);//sign complete - delete the original pdf

            if (!res) return null;
            if (!signed.Exists) return null;

            if (ShowFolderWhenFinish)
                FileIO.ShowFolder(signed.Directory.FullName);

            return signed;
        }

        private void btnAbout_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                FileIO.ShowFolder("http://www.vendor-site.example");
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void btnHelp_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                UI.HelpMaker.StartTask();
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void btnLegalSaveAs_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                // A FileNotFoundException or NullReferenceException thrown by LegalDocSaveAs ends
                // up in the message box below, with its message text shown to the user.
                LegalDocSaveAs();
            }
            catch (Exception ex)
            {
                MessageBox.Show("שים לב! ארעה שגיאה בעת נסיון לשמירת המסמך בליגל\n\n" + ex.Message, "נט-סיין", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Public.Helper.ErrLog(ex);
            }
        }

        private void btnLegalOpen_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                LegalDocOpen();
            }
            catch (Exception ex)
            {
                MessageBox.Show("שים לב! לא ניתן לפתוח את המסמך שבחרת מליגל\n\n" + ex.Message, "נט-סיין", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Public.Helper.ErrLog(ex);
            }
        }

        #region Legal Funcs

        private void LegalDocOpen()
        {
            // The dialog result has to be read from dw.Result after the call, because the returned
            // document alone does not tell a cancel apart from a choice.
            DocWorkFlow dw = new DocWorkFlow();

            ActDocument doc = dw.OpenDiaolgDocXInWordApp();
            if (dw.Result != DialogResult.OK) return;

            if (doc == null || string.IsNullOrEmpty(doc.Attachment))
                throw new NullReferenceException("לא ניתן לפתוח את המסמך מליגל" + "\n\n" + "הנתיב למסמך בליגל חסר או לא קיים");

            // Attachment is turned into a local path by GetFixedPathForLocalComputer before Word
            // opens it.
            string path = doc.Attachment.GetFixedPathForLocalComputer();
            WordExtender.WordApp.Documents.Open(FileName: path);
        }

        private void LegalDocOpen32BIT()
        {
            LegalComBridge.Bridge bridge = new LegalComBridge.Bridge();
            // ErrorNoLegal is read before Dispose, because the bridge is released on the very next
            // line.
            string refstr = bridge.DocOpen(false);
            bool noLegal = bridge.ErrorNoLegal;
            bridge.Dispose(); bridge = null;

            if (noLegal)
            {
                using (var NoLegalForm = new Forms.frmLegalAppMissing())
                {
                    NoLegalForm.ShowDialog();
                }
                return;
            }

            // An empty or null reference string means nothing was chosen, and the method returns
            // without opening anything.
            if (string.IsNullOrEmpty(refstr)) return;
            if (refstr.Length == 0) return;

            string legalFileName = refstr.GetFixedPathForLocalComputer();
            WordExtender.WordApp.Documents.Open(FileName: legalFileName);
        }

        private void LegalDocSaveAs()
        {
            // The current path is read before the dialog runs, because SaveAs2 later moves the
            // active document to the Legal path.
            string realFileName = WordExtender.WordApp.ActiveDocument.FullName;

            DocWorkFlow dw = new DocWorkFlow();
            string legalFileName = dw.SaveAsDocXInLegalDB(realFileName);
            if (dw.Result != DialogResult.OK) return;

            // A dialog that returned OK but gave no target path is treated as an error, not as a
            // cancel.
            if (string.IsNullOrEmpty(legalFileName))
                throw new NullReferenceException("המסמך לא נשמר בליגל" + "\n" + "ארעה תקלה לא צפוייה בעת קבלת שם מסמך ממנוע ליגל");

            WdSaveFormat saveFormat;
            try
            {
                saveFormat = WdSaveFormat.wdFormatXMLDocument;
            }
            catch (Exception)
            {
                saveFormat = WdSaveFormat.wdFormatDocumentDefault;
            }
            // The extension check ignores case, so "Brief.DOC" is saved in the binary .doc format
            // and every other extension keeps the XML document format.
            if (Path.GetExtension(legalFileName).ToLower() == ".doc") saveFormat = WdSaveFormat.wdFormatDocument;


            //v14.9.7 - create legal directory when missing
            LegalNetLib.Shared.FileIO.CreateDirecotrySafe(legalFileName);

            // The target directory is created first, so that this call does not fail on a folder
            // that does not exist yet.
            WordExtender.WordApp.ActiveDocument.SaveAs2(FileName: legalFileName, FileFormat: saveFormat);

            // Both checks run after saving, and each throws a FileNotFoundException that carries
            // the target path, so a missing folder and a missing file get different messages.
            if (!Directory.Exists(Path.GetDirectoryName(legalFileName)))
                throw new FileNotFoundException(legalFileName + "\nהקובץ לא נשמר בליגל. לא ניתן לייצר תיקייה לשמירת הקובץ. בדוק הרשאות כתיבה לתיקייה עבור משתמש נוכחי", legalFileName);

            if (!File.Exists(legalFileName))
                throw new FileNotFoundException(legalFileName + "\nהקובץ לא נשמר בליגל. ארעה שגיאה בעת נסיון לשמור את הקובץ", legalFileName);
        }

        private void LegalDocSaveAs32BIT()
        {
            LegalComBridge.Bridge bridge = new LegalComBridge.Bridge();
            string realFileName = WordExtender.WordApp.ActiveDocument.FullName;
            string refstr = bridge.DocSaveAs(realFileName);
            bool noLegal = bridge.ErrorNoLegal;
            // Every bridge output is copied to a local variable before the bridge is disposed.
            bool addid = bridge.DocAddActIDFlag;
            int addidvalue = bridge.DocAddActIDValue;
            bridge.Dispose(); bridge = null;

            if (noLegal)
            {
                using (var NoLegalForm = new Forms.frmLegalAppMissing())
                {
                    NoLegalForm.ShowDialog();
                }
                return;
            }

            if (string.IsNullOrEmpty(refstr)) return;
            if (refstr.Length == 0) return;

            WdSaveFormat saveFormat;
            try
            {
                saveFormat = WdSaveFormat.wdFormatXMLDocument;
            }
            catch (Exception)
            {
                saveFormat = WdSaveFormat.wdFormatDocumentDefault;
            }
            if (Path.GetExtension(refstr).ToLower() == ".doc") saveFormat = WdSaveFormat.wdFormatDocument;

            if (addid)
            {
                // When the bridge asks for it, the numeric Legal id is formatted into a bracketed
                // label and inserted as a field in the primary footer of the first section (Word
                // sections are numbered from 1). This happens before the save, so the saved file
                // contains the field.
                string tmpstr = string.Format("[ליגל: {0}]\n", addidvalue.ToString());
                Document doc = WordExtender.WordApp.ActiveDocument;
                Section sec = doc.Sections[1];
                var hdr = sec.Footers[WdHeaderFooterIndex.wdHeaderFooterPrimary];
                var rg = hdr.Range;
                doc.Fields.Add(rg, WdFieldType.wdFieldData, tmpstr, true);
            }

            WordExtender.WordApp.ActiveDocument.SaveAs2(FileName: refstr, FileFormat: saveFormat);

            if(!Directory.Exists(Path.GetDirectoryName(refstr)))
                throw new FileNotFoundException(refstr + "\nהקובץ לא נשמר בליגל. לא ניתן לייצר תיקייה לשמירת הקובץ. בדוק הרשאות כתיבה לתיקייה עבור משתמש נוכחי");

            if (!File.Exists(refstr))
                throw new FileNotFoundException(refstr + "\nהקובץ לא נשמר בליגל. ארעה שגיאה בעת נסיון לשמור את הקובץ");
        }
        #endregion


        private void btnSettings_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                LocalRepository.GetLogSignCount(30);
                
                ClickOnceHelper.UpdateWithCheckForUpdate();
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void btnSignPlea_Click(object sender, RibbonControlEventArgs e)
        {
            if (!Public.Helper.AssertLicence()) { return; }

            try
            {
                // AutoSaveActiveDocument returning false stops the task, so PleaMaker only ever
                // receives the path of a saved document.
                if (!WordExtender.AutoSaveActiveDocument()) return;

                string fullname = WordExtender.WordApp.ActiveDocument.FullName;
                UI.PleaMaker.StartTask(fullname);
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void btnSignToPdf_Click(object sender, RibbonControlEventArgs e)
        {
            if (!Public.Helper.AssertLicence()) { return; }

            try
            {
                if (!WordExtender.AutoSaveActiveDocument()) return;

                string fullname = WordExtender.WordApp.ActiveDocument.FullName;
                // The false argument separates this court-format button from btnPdfSignToPdf,
                // which passes true for the same document.
                UI.PdfSignMaker.StartTask(fullname, false);
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void btnAddHandSign_Click(object sender, RibbonControlEventArgs e)
        {
            if (!Public.Helper.AssertLicence()) { return; }

            try
            {
                // With no open document the click does nothing, since the image-signature worker
                // acts on the current document.
                if (Public.WordExtender.WordApp.Documents.Count == 0) return;
                UI.ImageSignMaker.StartTask();
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void btnDiffOpen_Click(object sender, RibbonControlEventArgs e)
        {
            if (!Public.Helper.AssertLicence()) { return; }
            try
            {
                if (Public.WordExtender.WordApp.Documents.Count == 0) return;
                UI.CompareDocsMaker.StartTask();
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void btnTimeline_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                WordWorkers.TimelineAnalyzer.Run();
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void galleryLayouts_ButtonClick(object sender, RibbonControlEventArgs e)
        {
            // The branch is chosen by the clicked button's designer Name, so renaming a gallery
            // button in the designer silently stops its case from matching. A name that matches no
            // case applies no layout, and this handler has no try/catch.
            switch ((sender as RibbonButton).Name)
            {
                case "btnLay1":
                    LayoutDesigner.ApplyLayout(LayoutDesigner.NetSignLayout.Noraml);
                    break;
                case "btnLay2":
                    LayoutDesigner.ApplyLayout(LayoutDesigner.NetSignLayout.List1);
                    break;
                case "btnLay3":
                    LayoutDesigner.ApplyLayout(LayoutDesigner.NetSignLayout.List2);
                    break;
                case "btnLay4":
                    LayoutDesigner.ApplyLayout(LayoutDesigner.NetSignLayout.List3);
                    break;
                case "btnLay5":
                    LayoutDesigner.ApplyLayout(LayoutDesigner.NetSignLayout.List4);
                    break;
                case "btnLay6":
                    LayoutDesigner.ApplyLayout(LayoutDesigner.NetSignLayout.Title1);
                    break;
                case "btnLay7":
                    LayoutDesigner.ApplyLayout(LayoutDesigner.NetSignLayout.Quot);
                    break;
                case "btnLay8":
                    LayoutDesigner.ApplyLayout(LayoutDesigner.NetSignLayout.QuotInline);
                    break;
            }//switch
        }

        private void btnAnalyzeDoc_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                PagingAnalyzer.Run();
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void btnSignExternalPDF_Click(object sender, RibbonControlEventArgs e)
        {
            if (!Public.Helper.AssertLicence()) { return; }

            try
            {               
                // An empty path is passed here, and the worker is left to get the file itself.
                UI.PdfSignForNet.StartTask("",false);

            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        /// <summary>
        /// The PDF-signature group handlers make no AssertLicence call, unlike the handlers in the
        /// court-signing group.
        /// </summary>
        private void btnPdfSignToPdf_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                if (!WordExtender.AutoSaveActiveDocument()) return;

                string fullname = WordExtender.WordApp.ActiveDocument.FullName;
                UI.PdfSignMaker.StartTask(fullname, true);
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void btnPdfSignExternalPDF_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                string fullname = "";
                // As in the court-signing variant, an empty path is handed over, and PdfSignForPdf
                // is called with true.
                UI.PdfSignForPdf.StartTask(fullname, true);
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        private void RibbonLegal_Load(object sender, RibbonUIEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }

           
        }
    }
}
