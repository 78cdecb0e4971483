using System;
using System.Collections.Generic;
using System.Linq;

namespace NetSignRepository.Model
{
    /// <summary>
    /// Groups one main document (Plea) with a list of attached documents, each carrying its own
    /// page selection.
    /// </summary>
    public class PleaDoc
    {
        public DateTime DateCreated { get; set; }
        public DocItem Plea { get; set; }
        public List<DocItem> Documents { get; set; }
        public PleaDoc()
        {
            Plea = new DocItem();
            Documents = new List<DocItem>();
        }
        /// <summary>
        /// The finalizer only drops the references to the main item and the list; it releases no
        /// files or other resources.
        /// </summary>
        ~PleaDoc()
        {
            Plea = null;
            Documents = null;
        }
        /// <summary>
        /// Fails when the main item has an empty path or no file exists at that path. It also fails
        /// when any attached item has a path with no extension or no existing file. An empty
        /// Documents list passes as long as the main file exists. The checks stop at the first
        /// failing item.
        /// </summary>
        public bool ValidateDocuments()
        {
            if (String.IsNullOrEmpty(Plea.FullName) || !System.IO.File.Exists(Plea.FullName))
                return false;
            foreach (DocItem item in Documents)
            {
                if (String.IsNullOrEmpty(System.IO.Path.GetExtension(item.FullName)))
                    return false;
                if (!System.IO.File.Exists(item.FullName))
                    return false;
            }
            return true;
        }
    }
    public class DocItem
    {
        public string TempPdfFile { get; set;}
        public string PdfProcessFullName { get; set; }
        public string FullName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Set by TryParsePageSpan: true when the page argument is null or empty, meaning the whole
        /// document is selected and Pages stays empty.
        /// </summary>
        public bool AllPages { get; set; }
        public List<DocPages> Pages { get; set; }
        public DocItem()
        {
            Pages = new List<DocPages>();
        }
        /// <summary>
        /// Parses a comma-separated page list into spans. For example, "1-3, 5" loses its space to
        /// become "1-3,5" and yields spans 1–3 and 5–5, the second marked as a single page. Pages
        /// is cleared first, so a rejected string leaves it empty with AllPages false. It returns
        /// false only when a character other than a digit, space, comma or dash appears.
        /// </summary>
        public bool TryParsePageSpan(string pageArgument)
        {
            Pages.Clear();
            if (String.IsNullOrEmpty(pageArgument))
                AllPages = true;
            else
                AllPages = false;           
            if (AllPages)
                return true;

            // Spaces are removed before validation and splitting, so "1 - 3" parses like "1-3".
            pageArgument = pageArgument.Replace(" ", "");
            if (!IsValidPageString(pageArgument))
                return false;
            List<string> pageItems = pageArgument.Split(',').ToList();
            foreach (string item in pageItems)
            {
                List<string> valueItems = item.Split('-').ToList();
                // An empty item or a missing page number, as in "1,,3" or "3-", adds no span.
                if (valueItems.Contains(""))
                    continue;
                // Split always returns at least one part, so newItem stays null only for three or
                // more dash parts, and such an item is skipped.
                DocPages newItem = null;
                if (valueItems.Count > 0 && valueItems.Count < 3)
                    newItem = new DocPages();
                if (valueItems.Count == 1)
                {
                    newItem.PageStart = Helper.nzInt(valueItems[0]);
                    newItem.PageEnd = newItem.PageStart;
                    newItem.ExistOnlyOnePage = true;
                }
                if (valueItems.Count == 2)
                {
                    // Only the first two parts of a dash pair are read; "3-5-7" splits into three
                    // parts and adds no span.
                    newItem.PageStart = Helper.nzInt(valueItems[0]);
                    // Start and end are kept in the given order; a span such as "5-3" is stored,
                    // but PageSpanToIntArray produces no pages for it.
                    newItem.PageEnd = Helper.nzInt(valueItems[1]);
                    newItem.ExistOnlyOnePage = false;
                }
                if (newItem != null)
                    Pages.Add(newItem);
            }
            return true;


        }
        private bool IsValidPageString(string inputText)
        {
            // Accepts only digits, spaces, commas and dashes; the * also lets an empty string
            // match.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"^[\d \, \-]*$", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant | System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
            return re.IsMatch(inputText);
        }
        /// <summary>
        /// Rebuilds the text form from Pages. For example, spans 1–3 and 5 give "1-3,5". It returns
        /// an empty string when there are no spans, which includes the all-pages case.
        /// </summary>
        public string PageSpanToString()
        {
            string result = "";
            if ((Pages == null) || (Pages.Count == 0))
                return result;

            List<string> pageItems = new List<string>();
            foreach (DocPages item in Pages)
            {
                string spanValue = "";
                if (item.ExistOnlyOnePage)
                    spanValue = item.PageStart.ToString();
                else
                    spanValue = string.Format("{0}-{1}", item.PageStart, item.PageEnd);
                pageItems.Add(spanValue);
            }
            result = string.Join(",", pageItems);
            return result;
        }
        /// <summary>
        /// Expands each inclusive span into page numbers in list order without removing repeats, so
        /// "1-3,2" gives 1,2,3,2. It reads Pages only, so with AllPages set the result is empty.
        /// </summary>
        public int[] PageSpanToIntArray()
        {
            List<int> result = new List<int>();
            foreach (DocPages item in Pages)
            {
                for (int i = item.PageStart; i <= item.PageEnd; i++)
                    result.Add(i);
            }
            return result.ToArray();
        }
        /// <summary>
        /// With AllPages, counts the pages of the file at FullName through PdfWrapper; otherwise it
        /// counts the expanded page list.
        /// </summary>
        public int SelectedPageCount()
        {
            if (AllPages)
            {
                PDF.PdfWrapper pdf = new PDF.PdfWrapper();
                return pdf.GetNumberOfPages(this.FullName);
            }
            return this.PageSpanToIntArray().Length;
        }
        /// <summary>
        /// Like SelectedPageCount, but counts the file at PdfProcessFullName when that path is set,
        /// falling back to FullName.
        /// </summary>
        public int SelectedPdfProcessPageCount()
        {
            if (AllPages)
            {
                PDF.PdfWrapper pdf = new PDF.PdfWrapper();
                if (String.IsNullOrEmpty(this.PdfProcessFullName))            
                    return pdf.GetNumberOfPages(this.FullName);
                else
                    return pdf.GetNumberOfPages(this.PdfProcessFullName);
            }
            return this.PageSpanToIntArray().Length;
        }
        /// <summary>
        /// Like SelectedPageCount, but counts the file at TempPdfFile when that path is set,
        /// falling back to FullName.
        /// </summary>
        public int SelectedPdfTempPageCount()
        {
            if (AllPages)
            {
                PDF.PdfWrapper pdf = new PDF.PdfWrapper();
                if (String.IsNullOrEmpty(this.TempPdfFile))
                    return pdf.GetNumberOfPages(this.FullName);
                else
                    return pdf.GetNumberOfPages(this.TempPdfFile);
            }
            return this.PageSpanToIntArray().Length;
        }
    }
    /// <summary>
    /// An inclusive page range; for a single page PageEnd equals PageStart and ExistOnlyOnePage is
    /// true.
    /// </summary>
    public class DocPages
    {
        public bool ExistOnlyOnePage { get; set; }
        public int PageStart { get; set; }
        public int PageEnd { get; set; }
        public DocPages()
        {
        }
    }
    /// <summary>
    /// this class used to create a new customer during signing process
    /// </summary>
    public class NewCustomer
    { 
        /// <summary>
        /// Email 
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Customer Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Customer Phone
        /// </summary>
        public string Phone { get; set; }
        public string ActivationNumber { get; set; }
        /// <summary>
        /// Lawyer's ID 
        /// </summary>
        public string LawyerID { get; set; }
        public string ClientNum { get; set; }
        public string ClientID { get; set; }
    }
    /// <summary>
    /// E-mail and Activation Number.
    /// </summary>
    public class AppRegister
    {
        public string Email { get; set; }
        public string ActivationNumber { get; set; }

    }
    public class SignImage
    {
        public System.Drawing.Image ImageOfSignature { get; set; }
        public string FullName { get; set; }
    }
}
