using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using iTextSharp.text.pdf;
using NetSignRepository.Model;
using NetSignRepository.PDF;
using Xunit;

namespace NetSign.Tests.NetSignRepository
{
    [Collection("NetSign")]
    public class PdfTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "NetSignPdf", Guid.NewGuid().ToString())).FullName;

        /// <summary>
        /// A PDF of the given number of pages, each with its own title.
        /// </summary>
        internal static string MakePdf(string folder, string name, int pages)
        {
            // Each page is made as its own cover page and then combined, so page N shows "page N".
            var parts = Enumerable.Range(1, pages).Select(page =>
            {
                string part = Path.Combine(folder, name + page + ".part.pdf");
                new PdfWrapper().CreateCoverPageForPlea(part, name, "page " + page, "");
                return part;
            }).ToArray();
            string file = Path.Combine(folder, name + ".pdf");
            new PdfWrapper().CombineMultiplePDFsWithTocBookmarks(parts, file, new System.Collections.Generic.List<DocItem>());
            return file;
        }

        private static string PageText(string pdf, int page)
        {
            // Prints the text of one page to standard output through pdftotext, which must be on
            // the PATH.
            var info = new ProcessStartInfo("pdftotext", string.Format("-f {0} -l {0} \"{1}\" -", page, pdf)) { RedirectStandardOutput = true, UseShellExecute = false };
            using (var process = Process.Start(info))
                return process.StandardOutput.ReadToEnd();
        }

        [Fact]
        public void PleaWithAnnexesHasTocCoversBookmarksAndPageNumbers()
        {
            string image = Path.Combine(folder, "scan.png");
            new Bitmap(200, 300).Save(image);
            var plea = new PleaDoc();
            // A random suffix keeps the name distinct between runs.
            plea.Plea = new DocItem { Name = "בקשה " + Guid.NewGuid().ToString("N").Substring(0, 6), FullName = MakePdf(folder, "plea", 1), AllPages = true };
            plea.Documents.Add(new DocItem { Name = "חוזה", FullName = MakePdf(folder, "contract", 3) });
            plea.Documents[0].TryParsePageSpan("1,3");
            plea.Documents.Add(new DocItem { Name = "צילום", FullName = image, AllPages = true });

            string result = new PdfBuilder().BuildPlea(plea);

            var reader = new PdfReader(result);
            // One page each for the plea and the table of contents, a cover and pages 1 and 3 for
            // the contract, and a cover and the image page: 7 in all.
            Assert.Equal(1 + 1 + (1 + 2) + (1 + 1), reader.NumberOfPages);
            var bookmarks = SimpleBookmark.GetBookmark(reader);
            Assert.Equal(new[] { plea.Plea.Name, "חוזה", "צילום" }, bookmarks.Select(b => (string)b["Title"]));
            // Compares only page and fit. The plea starts at 1, the contract cover at 3 and the
            // image cover at 6.
            Assert.Equal(new[] { "1 Fit", "3 Fit", "6 Fit" }, bookmarks.Select(b => ((string)b["Page"]).Split(' ').Take(2).Aggregate((x, y) => x + " " + y)));
            // The last page, 7, carries the footer text and its own number.
            Assert.Contains("www.signing.example", PageText(result, 7));
            Assert.Contains("7", PageText(result, 7));
            // The table of contents on page 2 lists the contract as pages 3-5: its cover and two
            // pages.
            Assert.Contains("3-5", PageText(result, 2));
            reader.Close();
        }

        [Fact]
        public void ExtractPagesKeepsOnlyTheSpan()
        {
            string source = MakePdf(folder, "source", 4);
            string target = Path.Combine(folder, "span.pdf");
            var item = new DocItem();
            item.TryParsePageSpan("2-3");

            // Only pages 2 and 3 are copied, in that order.
            new PdfWrapper().ExtractPages(source, target, item.PageSpanToIntArray());

            Assert.Equal(2, new PdfWrapper().GetNumberOfPages(target));
            Assert.Contains("page 2", PageText(target, 1));
            Assert.Contains("page 3", PageText(target, 2));
        }
    }
}
