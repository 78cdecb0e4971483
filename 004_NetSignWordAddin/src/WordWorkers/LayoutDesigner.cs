using Microsoft.Office.Interop.Word;
using NetSignWordAddin.Public;

namespace NetSignWordAddin.WordWorkers
{
    /// <summary>
    /// The paragraph layouts of the ribbon's gallery, applied to the selection's paragraphs.
    /// </summary>
    internal static class LayoutDesigner
    {
        public enum NetSignLayout
        {
            Noraml,
            List1,
            List2,
            List3,
            List4,
            Title1,
            Quot,
            QuotInline,
        }

        private const float QuoteIndent = 36;

        public static void ApplyLayout(NetSignLayout layout)
        {
            Selection selection = WordExtender.WordApp.Selection;
            if (layout == NetSignLayout.QuotInline)
            {
                // Only the selected words become a quote, inside the paragraph.
                Range range = selection.Range;
                range.InsertBefore("\"");
                range.InsertAfter("\"");
                return;
            }

            foreach (Paragraph paragraph in selection.Paragraphs)
            {
                Range range = paragraph.Range;
                bool quote = layout == NetSignLayout.Quot;
                range.ListFormat.RemoveNumbers();
                range.Font.Bold = layout == NetSignLayout.Title1 ? 1 : 0;
                range.Font.Italic = quote ? 1 : 0;
                paragraph.LeftIndent = quote ? QuoteIndent : 0;
                paragraph.RightIndent = quote ? QuoteIndent : 0;
                if (layout >= NetSignLayout.List1 && layout <= NetSignLayout.Title1)
                {
                    range.ListFormat.ApplyNumberDefault();
                    range.ListFormat.ListLevelNumber = layout == NetSignLayout.Title1 ? 1 : layout - NetSignLayout.List1 + 1;
                }
            }
        }
    }
}
