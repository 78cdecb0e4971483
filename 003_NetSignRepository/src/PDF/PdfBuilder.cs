/*
 * Assembles one numbered PDF from a main plea document and its attachments, each called a nispah.
 * BuildPlea picks a fresh work folder and today's output folder, then converts the plea.
 * CreatePdfFile then lays out the plea, a table of contents, and for each nispah a generated cover
 * page followed by its pages. It merges them with bookmarks and stamps page numbers. Intermediate
 * files take counter-based names inside the work folder. Word files go through the caller-supplied
 * ConvertDocToPdf delegate; when it is null, a non-PDF plea fails with ERR_CONVERT_PLEA_TO_PDF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetSignRepository.Model;
using NetSignRepository.Shared;
using System.IO;

namespace NetSignRepository.PDF
{
    public class PdfBuilder
    {

        #region "public's"
        /// <summary>
        /// Returns true when docFullName was written as a PDF to pdfFullName.
        /// </summary>
        public delegate bool ConvertDocToPdfFuncHandler(string docFullName, string pdfFullName);

        public ConvertDocToPdfFuncHandler ConvertDocToPdf;

        public DirectoryInfo DirectoryForTargetPlea;
        public DirectoryInfo DirectoryForWork;
        #endregion

        #region "private's"


        /// <summary>
        /// Grows with every generated name and is never reset, so numbers continue across BuildPlea
        /// calls; names stay unique because each call gets a new work folder.
        /// </summary>
        private int PdfWorkFileCount;

        #endregion

        #region "public functions"

        /// <summary>
        /// Returns either the full path of the finished PDF or one of the ERR_ codes below, so
        /// callers must tell the two apart; the work folder is deleted only on the success path.
        /// </summary>
        public string BuildPlea(PleaDoc pleaDoc)
        {
            // Set first because NextWorkPdfFileName and ConvertNispahToPdf build their paths from
            // DirectoryForWork.
            this.DirectoryForWork = FileIO.GetDirectoryForTempWork();
            this.DirectoryForTargetPlea = FileIO.GetDirectoryForPleaDocs();

            if (!pleaDoc.ValidateDocuments())
            {
                return "ERR_VALIDATE";
            }

            //convert selected Plea 2 PDF

            pleaDoc.Plea.PdfProcessFullName = NextWorkPdfFileName();

            if (!ConvertDoc2PdfWrapper(pleaDoc.Plea.FullName, pleaDoc.Plea.PdfProcessFullName))
            {
                return "ERR_CONVERT_PLEA_TO_PDF";
            }

            // The output is the plea's Name plus ".pdf" in today's dated folder, so building the
            // same plea twice on one day replaces the earlier file.
            string targetPleaFullName = Path.Combine(this.DirectoryForTargetPlea.FullName, pleaDoc.Plea.Name + ".pdf");

            //delete target file
            if (!FileIO.DeleteFileSafe(targetPleaFullName))
            {
                // DeleteFileSafe also returns true when no file exists, so this code means an
                // existing file could not be removed.
                return "ERR_TARGET_PDF_EXIST";
            }


            if (!CreatePdfFile(pleaDoc, targetPleaFullName))
            {
                return "ERR_CREATE_TARGET_PDF";
            }


            FileIO.DeleteFolderSafe(this.DirectoryForWork.FullName);
            return targetPleaFullName;

        }
        #endregion
        #region "privates"
        private bool CreatePdfFile(PleaDoc pleaDoc, string finalPdf)
        {
            PdfWrapper pdf = new PdfWrapper();
            //temp combined PDF 
            string finalMerge = GetMergedPdfFileName();


            string TocPdf = NextWorkPdfFileName();

            string NispahCoverPagePdf = "";

            // Running page number, starting from the plea's selected pages plus one for the table
            // of contents page.
            int pageCount = pleaDoc.Plea.SelectedPdfProcessPageCount();

            //for the TOC document
            pageCount++;//cover page

            int selectedNispah = 1;

            List<DocItem> TocItems = new List<DocItem>();

            //combine the files
            List<string> allPdfDocs = new List<string>();
            // The order of allPdfDocs is the page order of the merge: plea, table of contents,
            // then cover and content for each nispah. The table of contents path is reserved here,
            // but the file is written only after the loop, once every item is known.
            allPdfDocs.Add(pleaDoc.Plea.PdfProcessFullName);//adding plea document

            //adding the TOC after plea

            allPdfDocs.Add(TocPdf);



            //build nispachim PDFs and TOC
            foreach (var nispah in pleaDoc.Documents)
            {
                //converts nispach to pdf in a temp folder

                nispah.TempPdfFile = ConvertNispahToPdf(nispah.FullName);

                //cover page for the current nispach
                pageCount++;
                int docPagCount = nispah.SelectedPdfTempPageCount();

                NispahCoverPagePdf = NextWorkPdfFileName();
                // Example: a plea of 5 pages makes pageCount 6; a first nispah of 3 pages gets
                // cover page 7, the label reads pages 7 to 10, and pageCount ends at 10; the next
                // cover is page 11.
                string docTitle = string.Format("נספח {0}", selectedNispah++.ToString());
                pdf.CreateCoverPageForPlea(NispahCoverPagePdf, docTitle, nispah.Name, "עמודים " + pageCount + " עד " + (pageCount + docPagCount));

                //first cover page in the nispach doc
                allPdfDocs.Add(NispahCoverPagePdf);

                // Records the cover page, not the content, as the nispah's processed file.
                nispah.PdfProcessFullName = NispahCoverPagePdf;

                //adding item to the TOC
                DocItem i = new DocItem();
                i.Name = nispah.Name;
                i.FullName = NispahCoverPagePdf;
                i.Pages.Add(new DocPages());
                i.Pages[0].PageStart = pageCount;
                i.Pages[0].PageEnd = pageCount + docPagCount;
                pageCount = pageCount + docPagCount;

                // The variable is reused for the content file, which goes right after its cover.
                NispahCoverPagePdf = NextWorkPdfFileName();
                if (nispah.AllPages)
                {
                    // A PDF temp file is copied; if ConvertNispahToPdf fell back to the original
                    // Word path, it is converted again here; a failure aborts the whole build.
                    if (!ConvertDoc2PdfWrapper(nispah.TempPdfFile, NispahCoverPagePdf))
                        return false;

                }
                else
                {
                    //get only selected pages
                    pdf.ExtractPages(nispah.TempPdfFile, NispahCoverPagePdf, nispah.PageSpanToIntArray());
                }


                //add second page of nisach
                allPdfDocs.Add(NispahCoverPagePdf);
                //collect data for the TOC
                TocItems.Add(i);


            }

            //creat the TOC document 

            pdf.CreateDocuemntTOC(TocPdf, TocItems);



            //combine all PDFs
            List<DocItem> FullTocItems = new List<DocItem>();

            // The plea starts at page 1 and heads the bookmark list, ahead of the nispah items.
            DocItem plea = new DocItem
            {

                Name = pleaDoc.Plea.Name,
                FullName = pleaDoc.Plea.PdfProcessFullName,
                Pages = new List<DocPages> {
                    new DocPages{PageStart=1               
                    }
                }
            };


            FullTocItems.Add(plea);


            FullTocItems.AddRange(TocItems);



            // Must run after CreateDocuemntTOC so that the table of contents file exists at its
            // reserved path.
            pdf.CombineMultiplePDFsWithTocBookmarks(allPdfDocs.ToArray(), finalMerge, FullTocItems);



            // Reads the merged temp file and writes the page-numbered result to finalPdf.
            pdf.AddPageNumbers(finalMerge, finalPdf, "", 1, true, "",
                         "www.signing.example", PdfWrapper.FolioPosition.BottomLeft, PdfWrapper.FolioType.Numeric, "david", PdfWrapper.FolioFace.Roman, 10, null);


            return true;
        }

        /// <summary>
        /// Yields 1.pdf, 2.pdf, and so on in the work folder.
        /// </summary>
        private string NextWorkPdfFileName()
        {
            this.PdfWorkFileCount++;

            return Path.Combine(this.DirectoryForWork.FullName, this.PdfWorkFileCount.ToString() + ".pdf");

        }
        /// <summary>
        /// Always returns the same name inside the work folder; the counter bump does not change
        /// it.
        /// </summary>
        private string GetMergedPdfFileName()
        {
            this.PdfWorkFileCount++;

            return Path.Combine(this.DirectoryForWork.FullName, "finalMerge.pdf");

        }
        /// <summary>
        /// Returns a PDF path: the input itself if it ends in ".pdf", a new temp file for an image
        /// or Word file, and otherwise the original path (unknown type, failed conversion or
        /// exception).
        /// </summary>
        private string ConvertNispahToPdf(string docFullName)
        {
            try
            {
                if (Path.GetExtension(docFullName).ToLower() == ".pdf")
                {
                    return docFullName;
                }
                // Temp names are random, under a "Temp" subfolder of the work folder.
                string tempName = FileIO.GetTempFileInDirectory(Path.Combine(this.DirectoryForWork.FullName, "Temp"), "pdf");
                if (FileIO.IsFileTypeImage(docFullName))
                {

                    PdfWrapper pdfw = new PdfWrapper();
                    pdfw.ConvertImageToPdf(docFullName, tempName);

                    return tempName;
                }
                else if (FileIO.IsFileTypeWordDocument(docFullName))
                {
                    bool converted = this.ConvertDocToPdf(docFullName, tempName);
                    if (converted)
                    {
                        return tempName;
                    }
                }
            }


            catch (Exception ex)
            {
                Helper.ErrLog(ex);
                return docFullName;
            }
            return docFullName;
        }
        /// <summary>
        /// PDF input is copied instead of converted; with a null delegate, non-PDF input returns
        /// false.
        /// </summary>
        private bool ConvertDoc2PdfWrapper(string docFullName, string pdfFullName)
        {
            if (Path.GetExtension(docFullName).ToLower() == ".pdf")
            {
                //copy file from there
                return FileIO.CopyFileSafe(docFullName, pdfFullName);
            }

            if (this.ConvertDocToPdf == null)
            {
                return false;
            }

            return this.ConvertDocToPdf(docFullName, pdfFullName);

        }

        #endregion


    }
}
