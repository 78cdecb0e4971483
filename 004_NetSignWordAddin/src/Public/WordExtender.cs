/*
 * Static bridge to the running Word instance: it saves the active document, writes it as .docx or
 * PDF, and builds a word-level comparison. WordApp must be assigned before any of these calls.
 * Every PDF path goes through WordMenuExportAsFixedFormat, which exports whatever document is
 * active, so SaveDocAsPdf first opens the requested file to make it active. SaveAsDocX and
 * ExportDocToPdf choose a free file name by adding numbers until no file of that name exists.
 * Export failures are logged and returned as false.
 */
using Microsoft.Office.Interop.Word;
using NetSignRepository.Shared;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NetSignWordAddin.Public
{
    internal class WordExtender
    {
        /// <summary>
        /// Set by the add-in host; every method here uses it without a null check.
        /// </summary>
        public static Microsoft.Office.Interop.Word.Application WordApp;
        public static Microsoft.Office.Tools.CustomTaskPane taskPanePageAnalyze;
        /// <summary>
        /// Compared with "2007" after a failed export, to decide whether to offer the PDF add-on.
        /// </summary>
        public static string WordVersion = "";

        /// <summary>
        /// Sequential layout matches the Win32 POINT structure that the native call fills in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;

            /// <summary>
            /// Lets GetCaretPosition return the native struct as a System.Drawing.Point.
            /// </summary>
            public static implicit operator Point(POINT point)
            {
                return new Point(point.X, point.Y);
            }
        }

        [DllImport("user32")]
        private static extern int GetCaretPos(out POINT p);

        /// <summary>
        /// Gives the caret position the system reports for the calling thread, in client
        /// coordinates of the window that owns the caret.
        /// </summary>
        public static Point GetCaretPosition()
        {
            POINT p;
            GetCaretPos(out p);
            return p;
        }

        public static void WordApp_WindowSelectionChange(Microsoft.Office.Interop.Word.Selection Sel)
        {
            try
            {
                var point = GetCaretPosition();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Saves in place, then reports whether the saved document's full name has a directory
        /// part; a name without one, or any exception from Save, gives false.
        /// </summary>
        public static bool AutoSaveActiveDocument()
        {
            var docName = WordApp.ActiveDocument.FullName;
            var targetDirectory = Path.GetDirectoryName(docName);

            try
            {
                WordApp.ActiveDocument.Save();
                docName = WordApp.ActiveDocument.FullName;
                targetDirectory = Path.GetDirectoryName(docName);
                if (string.IsNullOrEmpty(targetDirectory)) return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static FileInfo SaveAsDocX(string targetFileName, string targetDirectory)
        {
            // Example: with "Brief" in a folder that already holds Brief.docx and Brief_1.docx,
            // the loop tries Brief_1 and then Brief_2, and saves as Brief_2.docx.
            var fiDocX = new FileInfo(Path.Combine(targetDirectory, targetFileName + ".docx"));

            var iteration = 1;
            while (fiDocX.Exists)
                fiDocX = new FileInfo(Path.Combine(targetDirectory, targetFileName + "_" + (iteration++).ToString() + ".docx"));

            var doc = WordApp.ActiveDocument;
            var fileName = (object)fiDocX.FullName;
            // wdFormatXMLDocument writes .docx whatever the source format; all other SaveAs2
            // arguments are left missing so Word uses its defaults.
            object wdFormat = WdSaveFormat.wdFormatXMLDocument;
            object missing = Type.Missing;

            doc.SaveAs2(ref fileName, ref wdFormat,
                                ref missing, ref missing, ref missing, ref missing,
                                ref missing, ref missing, ref missing, ref missing,
                                ref missing, ref missing, ref missing, ref missing,
                                ref missing, ref missing, ref missing);

            // The returned path is also the file the active document is now attached to.
            return fiDocX;
        }

        /// <summary>
        /// If docFullName is not the active document, it is opened, exported and closed without
        /// saving; a document the user already has open is exported and stays open. Errors are
        /// logged and false is returned.
        /// </summary>
        public static bool SaveDocAsPdf(string docFullName, string pdfFullName)
        {
            try
            {
                // Comparing full names decides whether the target is already the active document;
                // a file that is open but not active also goes through Documents.Open.
                if (WordApp.ActiveDocument.FullName != docFullName)
                {
                    var docs = WordApp.Documents;
                    int openCount = docs.Count;
                    object fileName = docFullName;
                    object missing = System.Type.Missing;
                    docs.Open(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing);

                    var success = WordMenuExportAsFixedFormat(pdfFullName);

                    // After Open, the newly opened document is the active one, so this is the
                    // document that was just exported.
                    var doc = WordApp.ActiveDocument;
                    object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                    // The document count rises only when Open added a document, so only a document
                    // opened here is closed.
                    if (docs.Count > openCount)
                        doc.Close(ref saveChanges, ref missing, ref missing);
                    return success;
                }
                else
                {
                    var success = WordMenuExportAsFixedFormat(pdfFullName);
                    return success;
                }
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
                return false;
            }
        }

        public static FileInfo ExportDocToPdf()
        {
            var appDir = FileIO.GetDirectoryForNetCourtSignDocs().FullName;

            var docName = WordApp.ActiveDocument.Name;
            var fileName = Path.Combine(appDir, docName + ".pdf");

            var fiPdf = new FileInfo(fileName);
            var iteration = 1;
            // Here the number is a prefix, and Name includes the extension: for report.docx the
            // loop tries report.docx.pdf, then 1_report.docx.pdf, then 2_report.docx.pdf.
            while (fiPdf.Exists)
                fiPdf = new FileInfo(Path.Combine(appDir, (iteration++).ToString() + "_" + docName + ".pdf"));

            var success = WordMenuExportAsFixedFormat(fiPdf.FullName);

            return fiPdf;
        }

        //----------------------------------------------------------

        public static bool WordMenuExportAsFixedFormat(string targetPdfFileName)
        {
            // Exports the whole active document as a print-optimised PDF, without document
            // properties, bookmarks or PDF/A; from and to have no effect with wdExportAllDocument.
            // The method returns true only when the call completes without throwing.
            try
            {
                var doc = WordApp.ActiveDocument;
                var fileName = targetPdfFileName;
                var exportFormat = WdExportFormat.wdExportFormatPDF;

                var openAfterExport = false;
                var optimizeFor = WdExportOptimizeFor.wdExportOptimizeForPrint;
                var exportRange = WdExportRange.wdExportAllDocument;
                var from = 1;
                var to = 1;
                var item = WdExportItem.wdExportDocumentContent;
                var includeDocProps = false;

                var createBookmarks = WdExportCreateBookmarks.wdExportCreateNoBookmarks;
                var keepIRM = true;
                var createURI = true;
                var bitmapMissingFonts = true;
                var useISO19005_1 = false;
                object missing = System.Type.Missing;

                doc.ExportAsFixedFormat(fileName, exportFormat,
                           openAfterExport, optimizeFor, exportRange,
                               from, to, item, includeDocProps, keepIRM, createBookmarks,
                               createURI, bitmapMissingFonts, useISO19005_1, ref missing);
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);


                // Word 2007 needs a separate add-on to export PDF, so a failure there offers the
                // download.
                if (WordVersion == "2007")
                    ShowNoPdfSaveAsFoundMessage();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens srcDocFileName and compares it with currentDoc at word level into a new document.
        /// The source is then closed without saving, unless the user already had it open, and the
        /// result is activated.
        /// </summary>
        public static void CompareDocsDiff(Microsoft.Office.Interop.Word.Document currentDoc, string srcDocFileName)
        {
            var docs = WordApp.Documents;
            int openCount = docs.Count;

            object fileName = srcDocFileName;
            object missing = System.Type.Missing;

            var srcDoc = docs.Open(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing);
            // Same count test as in SaveDocAsPdf: true only when Open added a document, and it
            // decides whether the source is closed afterwards.
            bool opened = docs.Count > openCount;

            // srcDoc is the original and currentDoc the revised version; wdCompareDestinationNew
            // puts the differences into a new document, returned as docNew. Every comparison
            // category is switched on except comments, and comparison warnings are not suppressed.
            var docNew = WordApp.CompareDocuments(srcDoc, currentDoc,
                WdCompareDestination.wdCompareDestinationNew,
                WdGranularity.wdGranularityWordLevel,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                true,
                false,
                true,
                "", false);

            // Opens the revisions pane and hides both source documents, so the window shows only
            // the comparison result.
            WordApp.ActiveWindow.View.SplitSpecial = WdSpecialPane.wdPaneRevisions;
            WordApp.ActiveWindow.ShowSourceDocuments = WdShowSourceDocuments.wdShowSourceDocumentsNone;

            if (opened)
                srcDoc.Close(false);


            // Brings the comparison result to the front after the source has been closed.
            docNew.Activate();
        }

        //----------------------------------------------------------
        public static void ShowNoPdfSaveAsFoundMessage()
        {
            try
            {
                using (var frm = new NetSignRepository.Forms.frmAlert("שמירה בפורמט PDF חסר ב-וורד 2007", "לחץ אישור כדי להוריד ולהתקין את התוסף המתאים מהאתר של מיקרוסופט"))
                {
                    frm.ShowDialog();
                    // Only an OK answer opens the download; any other result closes the dialog
                    // without further action.
                    if (frm.Result == NetSignRepository.Forms.frmAlert.FinalizeResult.OK) FileIO.ShowFolder(@"http://download.microsoft.com/download/b/5/3/b5370004-d59d-493f-b005-2299ffca8596/SaveAsPDF.exe");
                }
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }
    }
}
