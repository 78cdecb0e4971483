using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using NetSignWordAddin.Public;

namespace NetSignWordAddin.WordWorkers
{
    /// <summary>
    /// Checks the active document's paging: paragraphs and sentences too long to read well, and
    /// fill-in places (____, ...., [ ]) not yet filled in; lists them in the analysis task pane.
    /// </summary>
    internal static class PagingAnalyzer
    {
        public const int LongParagraphWords = 150;
        public const int LongSentenceWords = 40;
        private static readonly Regex FillIn = new Regex(@"_{3,}|\.{4,}|\[\s*\]");

        public static void Run()
        {
            List<string> findings = Analyze(WordExtender.WordApp.ActiveDocument);
            if (WordExtender.taskPanePageAnalyze == null)
            {
                var control = new UserControl { RightToLeft = RightToLeft.Yes };
                control.Controls.Add(new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true });
                WordExtender.taskPanePageAnalyze = Globals.ThisAddIn.CustomTaskPanes.Add(control, "בדיקת עימוד");
            }
            var list = (ListBox)WordExtender.taskPanePageAnalyze.Control.Controls[0];
            list.Items.Clear();
            list.Items.AddRange(findings.Count == 0 ? new object[] { "לא נמצאו בעיות עימוד" } : findings.ToArray<object>());
            WordExtender.taskPanePageAnalyze.Visible = true;
        }

        public static List<string> Analyze(Document doc)
        {
            var findings = new List<string>();
            int number = 0;
            foreach (Paragraph paragraph in doc.Paragraphs)
            {
                number++;
                string text = paragraph.Range.Text;
                if (Words(text) > LongParagraphWords)
                    findings.Add(string.Format("פסקה {0}: פסקה ארוכה ({1} מילים)", number, Words(text)));
                foreach (Range sentence in paragraph.Range.Sentences)
                    if (Words(sentence.Text) > LongSentenceWords)
                        findings.Add(string.Format("פסקה {0}: משפט ארוך ({1} מילים): {2}...", number, Words(sentence.Text), Start(sentence.Text)));
                foreach (Match place in FillIn.Matches(text))
                    findings.Add(string.Format("פסקה {0}: מקום למילוי שלא מולא: {1}", number, Start(text.Substring(System.Math.Max(0, place.Index - 20)))));
            }
            return findings;
        }

        private static int Words(string text)
        {
            return text.Split(new[] { ' ', '\t', '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries).Length;
        }

        private static string Start(string text)
        {
            text = text.Trim();
            return text.Length > 40 ? text.Substring(0, 40) : text;
        }
    }
}
