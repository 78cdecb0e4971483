// Stand-in for Word's object model (Microsoft.Office.Interop.Word), with the members the add-in
// calls. A document is a list of paragraphs read from and written to a .docx with ZipArchive; a
// range is a span of a story's text, its paragraphs joined by "\r" as in Word.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("WordHost")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("NetSign.Tests")]

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatXMLDocument = 12, wdFormatDocumentDefault = 16 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdSaveChanges = -1 }
    public enum WdExportFormat { wdExportFormatPDF = 17 }
    public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0 }
    public enum WdExportRange { wdExportAllDocument = 0 }
    public enum WdExportItem { wdExportDocumentContent = 0 }
    public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0 }
    public enum WdCompareDestination { wdCompareDestinationNew = 2 }
    public enum WdGranularity { wdGranularityWordLevel = 1 }
    public enum WdSpecialPane { wdPaneNone = 0, wdPaneRevisions = 23 }
    public enum WdShowSourceDocuments { wdShowSourceDocumentsNone = 0 }
    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1 }
    public enum WdFieldType { wdFieldData = 40 }
    public enum WdWrapType { wdWrapInline = 7, wdWrapBehind = 5 }

    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
            Selection = new Selection(this);
        }

        public string Version { get; set; } = "16.0";
        public Documents Documents { get; }
        public Selection Selection { get; }
        public Window ActiveWindow { get; } = new Window();

        /// <summary>
        /// Raised when another document becomes the active one, or the active one changes.
        /// </summary>
        public event Action DocumentChange;

        public Document ActiveDocument
        {
            get
            {
                if (Documents.Active == null)
                    throw new COMException("This command is not available because no document is open.");
                return Documents.Active;
            }
        }

        internal void OnDocumentChange()
        {
            DocumentChange?.Invoke();
        }

        /// <summary>
        /// A new document of the revised text, word by word: removed words as [-word-], added ones
        /// as [+word+].
        /// </summary>
        public Document CompareDocuments(Document OriginalDocument, Document RevisedDocument, WdCompareDestination Destination, WdGranularity Granularity,
            bool CompareFormatting, bool CompareCaseChanges, bool CompareWhitespace, bool CompareTables, bool CompareHeaders, bool CompareFootnotes,
            bool CompareTextboxes, bool CompareFields, bool CompareComments, bool CompareMoves, string RevisedAuthor, bool IgnoreAllComparisonWarnings)
        {
            string[] before = Words(OriginalDocument), after = Words(RevisedDocument);
            var lcs = new int[before.Length + 1, after.Length + 1];
            for (int i = before.Length - 1; i >= 0; i--)
                for (int j = after.Length - 1; j >= 0; j--)
                    lcs[i, j] = before[i] == after[j] ? lcs[i + 1, j + 1] + 1 : Math.Max(lcs[i + 1, j], lcs[i, j + 1]);

            var text = new List<string>();
            int a = 0, b = 0;
            while (a < before.Length || b < after.Length)
            {
                if (a < before.Length && b < after.Length && before[a] == after[b])
                {
                    text.Add(after[b++]);
                    a++;
                }
                else if (a < before.Length && (b == after.Length || lcs[a + 1, b] >= lcs[a, b + 1]))
                    text.Add("[-" + before[a++] + "-]");
                else
                    text.Add("[+" + after[b++] + "+]");
            }
            Document result = Documents.Add();
            result.SetText(string.Join(" ", text).Replace(" \r ", "\r"));
            return result;
        }

        private static string[] Words(Document document)
        {
            return Regex.Split(string.Join(" \r ", document.Story.Select(p => p.Text)), @"[ \t]+").Where(w => w.Length > 0).ToArray();
        }
    }

    public class Window
    {
        public View View { get; } = new View();
        public WdShowSourceDocuments ShowSourceDocuments { get; set; }
    }

    public class View
    {
        public WdSpecialPane SplitSpecial { get; set; }
    }

    public class Documents : IEnumerable
    {
        private readonly Application application;
        private readonly List<Document> documents = new List<Document>();
        private int untitled;

        internal Documents(Application application)
        {
            this.application = application;
        }

        public int Count { get { return documents.Count; } }
        internal Document Active { get; private set; }

        public IEnumerator GetEnumerator()
        {
            return documents.GetEnumerator();
        }

        /// <summary>
        /// As in Word, a document that is already open is activated and returned, not read again.
        /// </summary>
        public Document Open(object FileName)
        {
            string path = Path.GetFullPath((string)FileName);
            Document open = documents.FirstOrDefault(d => d.FullName == path);
            if (open != null)
            {
                Activate(open);
                return open;
            }
            var document = new Document(application, path);
            document.Load();
            return Register(document);
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument,
            ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format,
            ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return Open(FileName);
        }

        public Document Add()
        {
            return Register(new Document(application, "מסמך" + ++untitled));
        }

        private Document Register(Document document)
        {
            documents.Add(document);
            Activate(document);
            return document;
        }

        internal void Activate(Document document)
        {
            Active = document;
            application.OnDocumentChange();
        }

        internal void Remove(Document document)
        {
            documents.Remove(document);
            Activate(Active == document ? documents.LastOrDefault() : Active);
        }
    }

    public class Document
    {
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private readonly Application application;

        internal List<Paragraph> Story { get; } = new List<Paragraph> { new Paragraph() };
        internal List<string> Pictures { get; } = new List<string>();

        internal Document(Application application, string fullName)
        {
            this.application = application;
            FullName = fullName;
            Sections = new Sections(this);
        }

        public string FullName { get; private set; }
        public string Name { get { return Path.GetFileName(FullName); } }
        public Paragraphs Paragraphs { get { return new Paragraphs(Story.Select(Bind)); } }
        public Sections Sections { get; }
        public Fields Fields { get; } = new Fields();
        public Range Content { get { return new Range(this, Story, 0, Text.Length); } }

        /// <summary>
        /// The document's text, paragraphs ended by "\r".
        /// </summary>
        public string Text { get { return string.Concat(Story.Select(p => p.Text + "\r")); } }

        public void Activate()
        {
            application.Documents.Activate(this);
        }

        public void Save()
        {
            if (!Path.IsPathRooted(FullName))
                throw new COMException("The document has not been saved yet: " + FullName);
            Write(FullName);
        }

        public void SaveAs2(object FileName, object FileFormat = null)
        {
            string path = Path.GetFullPath((string)FileName);
            Write(path);
            FullName = path;
            application.OnDocumentChange();
        }

        public void SaveAs2(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles,
            ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData,
            ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding,
            ref object AddBiDiMarks, ref object CompatibilityMode)
        {
            SaveAs2(FileName, FileFormat);
        }

        public void Close(object SaveChanges = null, object OriginalFormat = null, object RouteDocument = null)
        {
            if (SaveChanges is bool && (bool)SaveChanges || SaveChanges is WdSaveOptions && (WdSaveOptions)SaveChanges == WdSaveOptions.wdSaveChanges)
                Save();
            application.Documents.Remove(this);
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            Close(SaveChanges, OriginalFormat, RouteDocument);
        }

        /// <summary>
        /// Writes the document's text to a PDF, one paragraph after another, right to left.
        /// </summary>
        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport, WdExportOptimizeFor OptimizeFor,
            WdExportRange Range, int From, int To, WdExportItem Item, bool IncludeDocProps, bool KeepIRM, WdExportCreateBookmarks CreateBookmarks,
            bool DocStructureTags, bool BitmapMissingFonts, bool UseISO19005_1, ref object FixedFormatExtClassPtr)
        {
            var font = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
                iTextSharp.text.pdf.BaseFont.IDENTITY_H, iTextSharp.text.pdf.BaseFont.EMBEDDED), 12);
            var pdf = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 50, 50, 50, 50);
            using (var output = new FileStream(OutputFileName, FileMode.Create))
            {
                iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, output);
                pdf.Open();
                var table = new iTextSharp.text.pdf.PdfPTable(1) { WidthPercentage = 100, RunDirection = iTextSharp.text.pdf.PdfWriter.RUN_DIRECTION_RTL };
                foreach (Paragraph paragraph in Story)
                    table.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Phrase(paragraph.Text.Length == 0 ? " " : paragraph.Text, font))
                    {
                        Border = 0,
                        RunDirection = iTextSharp.text.pdf.PdfWriter.RUN_DIRECTION_RTL,
                        PaddingRight = paragraph.LeftIndent,
                        PaddingLeft = paragraph.RightIndent,
                    });
                pdf.Add(table);
                pdf.Close();
            }
        }

        /// <summary>
        /// Gives the paragraph its range in the document as it stands now.
        /// </summary>
        internal Paragraph Bind(Paragraph paragraph)
        {
            paragraph.Range = new Range(this, Story, paragraph);
            return paragraph;
        }

        internal void SetText(string text)
        {
            Story.Clear();
            Story.AddRange(text.TrimEnd('\r').Split('\r').Select(t => new Paragraph { Text = t }));
        }

        internal void Load()
        {
            using (var zip = ZipFile.OpenRead(FullName))
            using (var stream = zip.GetEntry("word/document.xml").Open())
            {
                var body = XDocument.Load(stream).Root.Element(W + "body");
                Story.Clear();
                foreach (XElement p in body.Descendants(W + "p"))
                {
                    XElement properties = p.Element(W + "pPr");
                    var run = p.Descendants(W + "rPr").FirstOrDefault();
                    Story.Add(new Paragraph
                    {
                        Text = string.Concat(p.Descendants().Where(e => e.Name == W + "t" || e.Name == W + "tab").Select(e => e.Name == W + "t" ? e.Value : "\t")),
                        LeftIndent = Twips(properties?.Element(W + "ind")?.Attribute(W + "left")),
                        RightIndent = Twips(properties?.Element(W + "ind")?.Attribute(W + "right")),
                        ListLevel = properties?.Element(W + "numPr")?.Element(W + "ilvl") == null ? 0 : 1 + (int)properties.Element(W + "numPr").Element(W + "ilvl").Attribute(W + "val"),
                        Bold = run?.Element(W + "b") != null,
                        Italic = run?.Element(W + "i") != null,
                    });
                }
                if (Story.Count == 0)
                    Story.Add(new Paragraph());
            }
        }

        private static float Twips(XAttribute value)
        {
            return value == null ? 0 : float.Parse(value.Value) / 20;
        }

        /// <summary>
        /// Writes the paragraphs as word/document.xml, keeping the other parts of the file it came from.
        /// </summary>
        private void Write(string path)
        {
            var body = new XElement(W + "body", Story.Select(p => new XElement(W + "p",
                new XElement(W + "pPr",
                    new XElement(W + "bidi"),
                    p.ListLevel == 0 ? null : new XElement(W + "numPr", new XElement(W + "ilvl", new XAttribute(W + "val", p.ListLevel - 1)), new XElement(W + "numId", new XAttribute(W + "val", 1))),
                    new XElement(W + "ind", new XAttribute(W + "left", (int)(p.LeftIndent * 20)), new XAttribute(W + "right", (int)(p.RightIndent * 20)))),
                new XElement(W + "r",
                    new XElement(W + "rPr", p.Bold ? new XElement(W + "b") : null, p.Italic ? new XElement(W + "i") : null, new XElement(W + "rtl")),
                    new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), (p.ListLevel == 0 ? "" : p.ListLabel) + p.Text)))));
            var document = new XDocument(new XElement(W + "document", new XAttribute(XNamespace.Xmlns + "w", W), body));

            byte[] original = File.Exists(FullName) && Path.GetExtension(FullName).ToLower() == ".docx" ? File.ReadAllBytes(FullName) : null;
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                if (original != null)
                {
                    using (var source = new ZipArchive(new MemoryStream(original)))
                        foreach (var entry in source.Entries.Where(e => e.FullName != "word/document.xml"))
                            using (Stream from = entry.Open(), to = zip.CreateEntry(entry.FullName).Open())
                                from.CopyTo(to);
                }
                else
                {
                    WriteEntry(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                    WriteEntry(zip, "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                }
                using (var stream = zip.CreateEntry("word/document.xml").Open())
                    document.Save(stream);
            }
        }

        private static void WriteEntry(ZipArchive zip, string name, string content)
        {
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
                writer.Write(content);
        }
    }

    public class Paragraph
    {
        public string Text { get; internal set; } = "";
        public float LeftIndent { get; set; }
        public float RightIndent { get; set; }
        public Range Range { get; internal set; }
        internal int ListLevel { get; set; }
        internal bool Bold { get; set; }
        internal bool Italic { get; set; }

        /// <summary>
        /// The number the stand-in writes before a list paragraph, e.g. "1. " or "(א) ".
        /// </summary>
        internal string ListLabel { get { return new[] { "", "1. ", "1.1. ", "(א) ", "(1) " }[Math.Min(ListLevel, 4)]; } }
    }

    public class Paragraphs : IEnumerable
    {
        private readonly List<Paragraph> paragraphs;

        internal Paragraphs(IEnumerable<Paragraph> paragraphs)
        {
            this.paragraphs = paragraphs.ToList();
        }

        public int Count { get { return paragraphs.Count; } }
        public Paragraph this[int index] { get { return paragraphs[index - 1]; } }

        public IEnumerator GetEnumerator()
        {
            return paragraphs.GetEnumerator();
        }
    }

    /// <summary>
    /// A span [Start, End) of a story's text.
    /// </summary>
    public class Range
    {
        private readonly Document document;
        private readonly List<Paragraph> story;

        internal Range(Document document, List<Paragraph> story, int start, int end)
        {
            this.document = document;
            this.story = story;
            Start = start;
            End = end;
        }

        internal Range(Document document, List<Paragraph> story, Paragraph paragraph) : this(document, story, 0, 0)
        {
            Start = story.TakeWhile(p => p != paragraph).Sum(p => p.Text.Length + 1);
            End = Start + paragraph.Text.Length + 1;
        }

        public int Start { get; private set; }
        public int End { get; private set; }
        public Font Font { get { return new Font(this); } }
        public ListFormat ListFormat { get { return new ListFormat(this); } }
        public InlineShapes InlineShapes { get { return new InlineShapes(document); } }

        public string Text
        {
            get
            {
                string text = string.Concat(story.Select(p => p.Text + "\r"));
                return text.Substring(Math.Min(Start, text.Length), Math.Max(0, Math.Min(End, text.Length) - Start));
            }
            set
            {
                string text = string.Concat(story.Select(p => p.Text + "\r"));
                string changed = text.Substring(0, Start) + value + text.Substring(Math.Min(End, text.Length));
                var kept = story.ToList();
                var texts = changed.TrimEnd('\r').Split('\r');
                story.Clear();
                for (int i = 0; i < texts.Length; i++)
                {
                    Paragraph paragraph = i < kept.Count ? kept[i] : new Paragraph();
                    paragraph.Text = texts[i];
                    story.Add(paragraph);
                }
                End = Start + value.Length;
            }
        }

        /// <summary>
        /// The sentences of the range, each ending after its ".", "?" or "!" and the spaces after it.
        /// </summary>
        public IEnumerable Sentences
        {
            get
            {
                string text = Text;
                var sentences = new List<Range>();
                int from = 0;
                foreach (Match end in Regex.Matches(text, @"[.!?]+\s+|\r"))
                {
                    sentences.Add(new Range(document, story, Start + from, Start + end.Index + end.Length));
                    from = end.Index + end.Length;
                }
                if (from < text.Length)
                    sentences.Add(new Range(document, story, Start + from, End));
                return sentences;
            }
        }

        public void InsertBefore(string text)
        {
            new Range(document, story, Start, Start).Text = text;
            End += text.Length;
        }

        public void InsertAfter(string text)
        {
            int at = Text.EndsWith("\r") ? End - 1 : End;
            new Range(document, story, at, at).Text = text;
            End += text.Length;
        }

        internal IEnumerable<Paragraph> ParagraphsIn()
        {
            int offset = 0;
            foreach (Paragraph paragraph in story)
            {
                int next = offset + paragraph.Text.Length + 1;
                if (next > Start && (offset < End || offset == Start))
                    yield return paragraph;
                offset = next;
            }
        }
    }

    /// <summary>
    /// Bold and italic, kept per paragraph by the stand-in: 1 on, 0 off.
    /// </summary>
    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public int Bold
        {
            get { return range.ParagraphsIn().All(p => p.Bold) ? 1 : 0; }
            set { foreach (Paragraph p in range.ParagraphsIn()) p.Bold = value != 0; }
        }

        public int Italic
        {
            get { return range.ParagraphsIn().All(p => p.Italic) ? 1 : 0; }
            set { foreach (Paragraph p in range.ParagraphsIn()) p.Italic = value != 0; }
        }
    }

    public class ListFormat
    {
        private readonly Range range;

        internal ListFormat(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// The list level of the range's first paragraph, 1 to 9; 0 when it is not in a list.
        /// </summary>
        public int ListLevelNumber
        {
            get { return range.ParagraphsIn().First().ListLevel; }
            set { foreach (Paragraph p in range.ParagraphsIn()) p.ListLevel = value; }
        }

        public void ApplyNumberDefault()
        {
            foreach (Paragraph p in range.ParagraphsIn())
                p.ListLevel = Math.Max(p.ListLevel, 1);
        }

        public void RemoveNumbers()
        {
            ListLevelNumber = 0;
        }
    }

    /// <summary>
    /// The selection in the active document: a range of its text.
    /// </summary>
    public class Selection
    {
        private readonly Application application;
        private int start, end;

        internal Selection(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// Selects [start, end) of the active document's text, as the user does in the host's window.
        /// </summary>
        public void SetRange(int start, int end)
        {
            this.start = start;
            this.end = end;
        }

        public Range Range
        {
            get
            {
                Document document = application.ActiveDocument;
                // As in Word, a caret past the last paragraph mark stands before it, on the last paragraph.
                int length = document.Text.Length, from = Math.Min(start, length - 1);
                return new Range(document, document.Story, from, start < length ? Math.Min(end, length) : from);
            }
        }

        public Paragraphs Paragraphs
        {
            get
            {
                return new Paragraphs(Range.ParagraphsIn().Select(application.ActiveDocument.Bind));
            }
        }

        public InlineShapes InlineShapes { get { return Range.InlineShapes; } }
    }

    public class InlineShapes
    {
        private readonly Document document;

        internal InlineShapes(Document document)
        {
            this.document = document;
        }

        public InlineShape AddPicture(string FileName, object LinkToFile, object SaveWithDocument, object Range)
        {
            document.Pictures.Add(FileName);
            return new InlineShape();
        }
    }

    public class InlineShape
    {
        public Shape ConvertToShape()
        {
            return new Shape();
        }
    }

    public class Shape
    {
        public WrapFormat WrapFormat { get; } = new WrapFormat();
    }

    public class WrapFormat
    {
        public WdWrapType Type { get; set; } = WdWrapType.wdWrapInline;
    }

    public class Sections
    {
        private readonly Section section;

        internal Sections(Document document)
        {
            section = new Section(document);
        }

        public Section this[int index] { get { return section; } }
    }

    public class Section
    {
        private readonly Dictionary<WdHeaderFooterIndex, HeaderFooter> footers = new Dictionary<WdHeaderFooterIndex, HeaderFooter>();
        private readonly Document document;

        internal Section(Document document)
        {
            this.document = document;
        }

        public Dictionary<WdHeaderFooterIndex, HeaderFooter> Footers
        {
            get
            {
                if (!footers.ContainsKey(WdHeaderFooterIndex.wdHeaderFooterPrimary))
                    footers[WdHeaderFooterIndex.wdHeaderFooterPrimary] = new HeaderFooter(document);
                return footers;
            }
        }
    }

    public class HeaderFooter
    {
        private readonly List<Paragraph> story = new List<Paragraph> { new Paragraph() };
        private readonly Document document;

        internal HeaderFooter(Document document)
        {
            this.document = document;
        }

        public Range Range { get { return new Range(document, story, 0, story.Sum(p => p.Text.Length + 1)); } }
    }

    public class Fields
    {
        /// <summary>
        /// The stand-in puts a field's text in place of the range.
        /// </summary>
        public void Add(Range Range, WdFieldType Type, object Text, object PreserveFormatting)
        {
            Range.Text = (string)Text;
        }
    }
}
