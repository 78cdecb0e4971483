/*
 * iTextSharp helpers for building and finishing PDFs. New one-page files (image page, cover, table
 * of contents) go through WritePage, which opens an A4 document and lets a callback draw it.
 * Extraction and merging go through Copy, which streams the chosen pages of each source into a
 * PdfCopy. Numbering and signing stamp an existing file through PdfStamper. Text is drawn
 * right-to-left in a font picked by HebrewFont, and targets are written with FileMode.Create,
 * replacing any existing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.util;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NetSignRepository.Model;
using Org.BouncyCastle.Security;

namespace NetSignRepository.PDF
{
    /// <summary>
    /// The PDF work of the plea builder and of PDF signing: page counts, cover and TOC pages,
    /// merging with bookmarks, page numbers and a digital signature.
    /// </summary>
    public class PdfWrapper
    {
        public enum FolioPosition
        {
            BottomLeft,
        }

        public enum FolioType
        {
            Numeric,
        }

        public enum FolioFace
        {
            Roman,
        }

        /// <summary>
        /// 36 points, half an inch. It is the page margin, the image border and the offset of
        /// stamped text and of the signature box.
        /// </summary>
        private const float Margin = 36f;

        public int GetNumberOfPages(string pdfFile)
        {
            var reader = new PdfReader(pdfFile);
            int pages = reader.NumberOfPages;
            reader.Close();
            return pages;
        }

        public bool ConvertImageToPdf(string imageFile, string pdfFile)
        {
            // The image bytes are read before WritePage creates pdfFile, so an unreadable image
            // fails before that file is replaced.
            Image image = Image.GetInstance(File.ReadAllBytes(imageFile));
            return WritePage(pdfFile, (document, writer) =>
            {
                // Fits the image inside the page less a margin on each side, keeping its aspect
                // ratio; on A4 (595 by 842 points) the box is 523 by 770.
                image.ScaleToFit(document.PageSize.Width - 2 * Margin, document.PageSize.Height - 2 * Margin);
                image.Alignment = Element.ALIGN_CENTER;
                document.Add(image);
            });
        }

        /// <summary>
        /// Copies the given pages (1-based, in the given order) to a new file; pages past the end are skipped.
        /// </summary>
        public bool ExtractPages(string sourceFile, string targetFile, int[] pages)
        {
            // Copy hands the filter the file's page count. Out-of-range numbers are dropped and
            // duplicates stay; for example, pages {3, 1, 9} on a 5-page file copy page 3, then
            // page 1.
            return Copy(new[] { sourceFile }, targetFile, null, page => pages.Where(p => p >= 1 && p <= page).ToArray());
        }

        public bool CreateCoverPageForPlea(string pdfFile, string title, string docName, string pagesText)
        {
            return WritePage(pdfFile, (document, writer) =>
            {
                float middle = document.PageSize.Width / 2;
                // On A4 the title is drawn at 501 points up, the document name at 441 and the
                // pages text at 401, all centred on the page's middle.
                float top = document.PageSize.Height / 2 + 80;
                WriteLine(writer.DirectContent, title, 36, Element.ALIGN_CENTER, middle, top);
                WriteLine(writer.DirectContent, docName, 20, Element.ALIGN_CENTER, middle, top - 60);
                WriteLine(writer.DirectContent, pagesText, 14, Element.ALIGN_CENTER, middle, top - 100);
            });
        }

        /// <summary>
        /// A table of contents page: each annex with its number, name and page range.
        /// </summary>
        public bool CreateDocuemntTOC(string pdfFile, List<DocItem> items)
        {
            return WritePage(pdfFile, (document, writer) =>
            {
                var table = new PdfPTable(3) { RunDirection = PdfWriter.RUN_DIRECTION_RTL, WidthPercentage = 100 };
                // Column widths are relative, 1:4:2 for number, name and pages; the first cell
                // spans all three columns as a heading row.
                table.SetWidths(new[] { 1f, 4f, 2f });
                table.AddCell(Cell("תוכן עניינים", 20, 3));
                foreach (var header in new[] { "נספח", "שם המסמך", "עמודים" })
                    table.AddCell(Cell(header, 14, 1));
                int number = 1;
                foreach (DocItem item in items)
                {
                    table.AddCell(Cell((number++).ToString(), 12, 1));
                    table.AddCell(Cell(item.Name, 12, 1));
                    // Only the first entry of Pages is shown, so each item needs at least one;
                    // PageStart 3 and PageEnd 7 print 3-7.
                    table.AddCell(Cell(string.Format("{0}-{1}", item.Pages[0].PageStart, item.Pages[0].PageEnd), 12, 1));
                }
                document.Add(table);
            });
        }

        /// <summary>
        /// Joins the files into one, with a bookmark per item that opens the item's first page.
        /// </summary>
        public bool CombineMultiplePDFsWithTocBookmarks(string[] pdfFiles, string targetFile, List<DocItem> items)
        {
            // Each bookmark is an iTextSharp outline entry: the Title text and a GoTo action to
            // Page, written as the page number plus Fit, e.g. "5 Fit". The page numbers must be
            // those of the merged file, and there is one bookmark per item, not per file.
            var bookmarks = items.Select(item => (INullValueDictionary<string, object>)new NullValueDictionary<string, object>
            {
                ["Title"] = item.Name,
                ["Action"] = "GoTo",
                ["Page"] = item.Pages[0].PageStart + " Fit",
            }).ToList();
            return Copy(pdfFiles, targetFile, bookmarks, pages => Enumerable.Range(1, pages).ToArray());
        }

        /// <summary>
        /// Writes "prefix number suffix" on every page (from the first one when numberFirstPage, else
        /// from the second), and the footer text beside it.
        /// </summary>
        public bool AddPageNumbers(string sourceFile, string targetFile, string prefix, int firstNumber, bool numberFirstPage, string suffix,
            string footerText, FolioPosition position, FolioType type, string fontName, FolioFace face, float fontSize, BaseColor color)
        {
            var reader = new PdfReader(sourceFile);
            using (var output = new FileStream(targetFile, FileMode.Create))
            {
                var stamper = new PdfStamper(reader, output);
                // The folio is computed from the page index, not from a count of numbered pages:
                // with firstNumber 5 and numberFirstPage false, page 1 gets nothing and page 2 is
                // numbered 6.
                for (int page = numberFirstPage ? 1 : 2; page <= reader.NumberOfPages; page++)
                {
                    var canvas = stamper.GetOverContent(page);
                    var size = reader.GetPageSize(page);
                    string folio = string.Format("{0}{1}{2}", prefix, firstNumber + page - 1, suffix);
                    // The folio sits at the left margin and the footer at the right margin, both
                    // 18 points above the page bottom.
                    WriteLine(canvas, folio, fontSize, Element.ALIGN_LEFT, size.Left + Margin, size.Bottom + Margin / 2, fontName, color);
                    WriteLine(canvas, footerText, fontSize, Element.ALIGN_RIGHT, size.Right - Margin, size.Bottom + Margin / 2, fontName, color);
                }
                stamper.Close();
            }
            reader.Close();
            return true;
        }

        /// <summary>
        /// Signs the PDF with the user's certificate (CurrentUser "My" store, the first one with a
        /// private key); false when there is none. The signature can be shown on the first page.
        /// </summary>
        public bool SignPdfFile(string sourceFile, string targetFile, bool deleteSource, bool visibleSignature)
        {
            // Uses the same certificate lookup as SignerNetCourt; without a certificate nothing is
            // written and false is returned.
            X509Certificate2 certificate = Sign.SignerNetCourt.FindUserCertificate();
            if (certificate == null)
                return false;

            // BouncyCastle forms of the certificate and private key, as SetCrypto takes them; the
            // chain holds only the signer's certificate.
            var chain = new[] { DotNetUtilities.FromX509Certificate(certificate) };
            var key = DotNetUtilities.GetKeyPair(certificate.PrivateKey).Private;
            var reader = new PdfReader(sourceFile);
            using (var output = new FileStream(targetFile, FileMode.Create))
            {
                // The '\0' version argument keeps the source file's PDF version.
                var stamper = PdfStamper.CreateSignature(reader, output, '\0');
                var appearance = stamper.SignatureAppearance;
                appearance.SetCrypto(key, chain, null, PdfSignatureAppearance.WincerSigned);
                if (visibleSignature)
                    appearance.SetVisibleSignature(new Rectangle(Margin, Margin, Margin + 200, Margin + 60), 1, null);
                stamper.Close();
            }
            reader.Close();
            if (deleteSource)
                Shared.FileIO.DeleteFileSafe(sourceFile);
            return true;
        }

        private bool WritePage(string pdfFile, Action<Document, PdfWriter> content)
        {
            // A4 with the same margin on all four sides; the using block closes the stream after
            // document.Close has written the file.
            var document = new Document(PageSize.A4, Margin, Margin, Margin, Margin);
            using (var output = new FileStream(pdfFile, FileMode.Create))
            {
                var writer = PdfWriter.GetInstance(document, output);
                document.Open();
                content(document, writer);
                document.Close();
            }
            return true;
        }

        private bool Copy(string[] pdfFiles, string targetFile, IList<INullValueDictionary<string, object>> bookmarks, Func<int, int[]> pagesOf)
        {
            var document = new Document();
            using (var output = new FileStream(targetFile, FileMode.Create))
            {
                var copy = new PdfCopy(document, output);
                document.Open();
                foreach (string file in pdfFiles)
                {
                    var reader = new PdfReader(file);
                    foreach (int page in pagesOf(reader.NumberOfPages))
                        copy.AddPage(copy.GetImportedPage(reader, page));
                    // FreeReader writes out what was copied from this reader, so the reader can be
                    // closed before the next file is read.
                    copy.FreeReader(reader);
                    reader.Close();
                }
                if (bookmarks != null)
                    copy.Outlines = bookmarks;
                document.Close();
            }
            return true;
        }

        private static PdfPCell Cell(string text, float size, int colspan)
        {
            return new PdfPCell(new Phrase(text, new Font(HebrewFont(""), size)))
            {
                Colspan = colspan,
                RunDirection = PdfWriter.RUN_DIRECTION_RTL,
                HorizontalAlignment = Element.ALIGN_CENTER,
                Padding = 6,
            };
        }

        private static void WriteLine(PdfContentByte canvas, string text, float size, int alignment, float x, float y, string fontName = "", BaseColor color = null)
        {
            var phrase = new Phrase(text, new Font(HebrewFont(fontName), size, Font.NORMAL, color ?? BaseColor.Black));
            // The RTL run direction lays out Hebrew in reading order, and alignment is taken
            // relative to (x, y), which is the text's baseline.
            ColumnText.ShowTextAligned(canvas, alignment, phrase, x, y, 0, PdfWriter.RUN_DIRECTION_RTL, 0);
        }

        /// <summary>
        /// The named font from the system's fonts, else a font with Hebrew letters that is installed.
        /// </summary>
        private static BaseFont HebrewFont(string fontName)
        {
            string fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            // The candidates are tried in order: the named font in the system fonts folder, then
            // arial.ttf there, then a DejaVu path. First throws InvalidOperationException when
            // none exists.
            string file = new[]
            {
                Path.Combine(fonts, fontName + ".ttf"),
                Path.Combine(fonts, "arial.ttf"),
                "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            }.First(File.Exists);
            // IDENTITY_H with embedding lets any Unicode glyph, Hebrew included, be written and
            // carried in the file.
            return BaseFont.CreateFont(file, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
        }
    }
}
