using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using NetSignRepository;
using NetSignRepository.Forms;
using NetSignWordAddin;
using NetSignWordAddin.Forms;
using Xunit;

namespace NetSign.Tests.NetSignWordAddin
{
    /// <summary>
    /// The ribbon's tools: timeline, layouts, paging analysis, compare, signature image and help.
    /// </summary>
    [Collection("NetSign")]
    public class ToolTests
    {
        private readonly AddinHost host = AddinHost.Started.Value;
        private readonly NetSignServiceStandIn service;

        public ToolTests(NetSignServiceStandIn service)
        {
            this.service = service;
        }

        /// <summary>
        /// Reaches add-in types the tests cannot name directly.
        /// </summary>
        private static Type AddinType(string name)
        {
            return typeof(ThisAddIn).Assembly.GetType("NetSignWordAddin." + name);
        }

        [Fact]
        public void TimelineFindsTheValidHebrewDatesAndWritesTheirEvents()
        {
            // Three valid dates in three formats, plus 31/02/2026, which cannot exist and must be
            // skipped; "5-1-26" reads as day-month with a two-digit year, giving 5 January 2026 as
            // the earliest.
            host.NewDocument("ההסכם נחתם ביום 12/05/2026.", "ביום 31/02/2026 לא היה דבר. הדיון נקבע ל-01.09.2026.", "הודעה מיום 5-1-26");
            // True lets Activator use a non-public constructor.
            var analyzer = Activator.CreateInstance(AddinType("WordWorkers.TimelineAnalyzer"), true);
            Ui.Call(analyzer, "FindDates");

            Assert.Equal(new DateTime(2026, 1, 5), Ui.Field<DateTime>(analyzer, "dateStart"));
            Assert.Equal(new DateTime(2026, 9, 1), Ui.Field<DateTime>(analyzer, "dateEnd"));
            var events = XDocument.Load(Path.Combine(Helper.CommonPath, "TimeLine", "events.xml")).Root.Elements("event").ToList();
            // One event per valid date, the January paragraph first, so events come out in date
            // order.
            Assert.Equal(new[] { "Red", "Red", "Green" }, events.Select(e => (string)e.Attribute("color")));
            Assert.Contains("הודעה מיום 5-1-26", events[0].Value);
        }

        [Fact]
        public void EachGalleryLayoutFormatsTheSelectedParagraphOnly()
        {
            Document doc = host.NewDocument("פסקה ראשונה", "פסקה שנייה");
            Paragraph first = doc.Paragraphs[1], second = doc.Paragraphs[2];
            // Per layout: list level, bold, italic, left indent in points; e.g. layout 6 gives
            // level 1 and bold, layout 7 italic with a 36-point indent.
            var expected = new[] { new[] { 0, 0, 0, 0 }, new[] { 1, 0, 0, 0 }, new[] { 2, 0, 0, 0 }, new[] { 3, 0, 0, 0 }, new[] { 4, 0, 0, 0 }, new[] { 1, 1, 0, 0 }, new[] { 0, 0, 1, 36 } };
            for (int layout = 1; layout <= expected.Length; layout++)
            {
                // Characters 2 to 4 lie inside the first paragraph.
                host.Word.Selection.SetRange(2, 4);
                host.Press("galleryLayouts_ButtonClick", Ui.Field<RibbonButton>(host.Ribbon, "btnLay" + layout));
                Range range = first.Range;
                // Layouts are applied in turn without resetting, so zeros after layout 6 show each
                // layout replaces the previous formatting.
                Assert.Equal(expected[layout - 1], new[] { range.ListFormat.ListLevelNumber, range.Font.Bold, range.Font.Italic, (int)first.LeftIndent });
                Assert.Equal(new[] { 0, 0, 0 }, new[] { second.Range.ListFormat.ListLevelNumber, second.Range.Font.Bold, (int)second.LeftIndent });
            }

            // Exactly the first paragraph's second word, which layout 8 wraps in quotes.
            host.Word.Selection.SetRange(5, 11);
            host.Press("galleryLayouts_ButtonClick", Ui.Field<RibbonButton>(host.Ribbon, "btnLay8"));
            Assert.Equal("פסקה \"ראשונה\"\rפסקה שנייה\r", doc.Content.Text);
        }

        [Fact]
        public void PagingAnalysisListsLongParagraphsLongSentencesAndUnfilledPlaces()
        {
            // Seventeen nine-word sentences make a 153-word paragraph with no long sentence.
            string shortSentence = string.Join(" ", Enumerable.Repeat("מילה", 9)) + ". ";
            // The last paragraph yields nothing, so exactly three findings are expected.
            host.NewDocument(string.Concat(Enumerable.Repeat(shortSentence, 17)), string.Join(" ", Enumerable.Repeat("מילה", 45)) + ".", "שם המבקש: ______", "פסקה תקינה.");
            Ui.Run(() => host.Press("btnAnalyzeDoc_Click"));

            var pane = host.AddIn.CustomTaskPanes.Single();
            Assert.True(pane.Visible);
            var findings = ((ListBox)pane.Control.Controls[0]).Items.Cast<string>().ToList();
            Assert.Equal(3, findings.Count);
            Assert.StartsWith("פסקה 1: פסקה ארוכה (153 מילים)", findings[0]);
            Assert.StartsWith("פסקה 2: משפט ארוך (45 מילים)", findings[1]);
            Assert.StartsWith("פסקה 3: מקום למילוי שלא מולא", findings[2]);
        }

        [Fact]
        public void ComparingWithAFileShowsTheChangesInANewDocument()
        {
            string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
            host.NewDocument("התובע הגיש ערעור ביום שני").SaveAs2(other);
            Document current = host.NewDocument("התובע הגיש תביעה ביום שני");
            // Counted first, proving the result opens in one new document.
            int open = host.Word.Documents.Count;

            AddinType("Public.WordExtender").GetMethod("CompareDocsDiff").Invoke(null, new object[] { current, other });

            // Words only in the saved file are marked [-…-], words only in the current one [+…+].
            Assert.Equal("התובע הגיש [-ערעור-] [+תביעה+] ביום שני\r", host.Word.ActiveDocument.Content.Text);
            Assert.Equal(open + 1, host.Word.Documents.Count);
        }

        [Fact]
        public void TheSavedSignatureImageIsStampedOnTheDocument()
        {
            string image = Path.Combine(global::NetSignRepository.Shared.FileIO.GetDirectoryForImages().FullName, "SignatureImage.png");
            new Bitmap(40, 20).Save(image);
            Document doc = host.NewDocument("חתימה:");

            host.Press("btnAddHandSign_Click");

            Assert.Equal(new[] { image }, doc.Pictures);
        }

        [Fact]
        public void HelpSendsASuggestionAndAWrongResetCodeChangesNothing()
        {
            Ui.Run(() =>
            {
                // Timers are armed before the press because each dialog is modal; their ticks run
                // inside its message loop and click through starter, suggestion form and alert in
                // turn.
                Ui.When<frmHelpStarter>(form => Ui.Click(form, "תיבת הצעות"));
                Ui.When<frmUserSuggest>(form =>
                {
                    Ui.Find<TextBox>(form, box => box.Multiline).Text = "להוסיף חתימה על כמה מסמכים";
                    return Ui.Click(form, "שלח");
                });
                Ui.When<frmAlert>(form => Ui.Click(form, "אישור"));
                host.Press("btnHelp_Click");
            });
            Assert.EndsWith("להוסיף חתימה על כמה מסמכים", File.ReadAllText(service.SuggestionsFile).Trim());

            // A known prior value makes an unchanged status detectable.
            LocalRepository.SetValue(LocalRepository.RepositoryKey.LicRegStatus, "status");
            Ui.Run(() =>
            {
                Ui.When<frmHelpStarter>(form => Ui.Click(form, "איפוס רישוי"));
                Ui.When<frmLicResetAprove>(form =>
                {
                    // The predicate matches any box, so the code goes into the form's first
                    // TextBox.
                    Ui.Find<TextBox>(form, box => true).Text = "0000";
                    return Ui.Click(form, "אפס");
                });
                host.Press("btnHelp_Click");
            });
            Assert.Equal("status", LocalRepository.GetValue(LocalRepository.RepositoryKey.LicRegStatus));
        }
    }
}
