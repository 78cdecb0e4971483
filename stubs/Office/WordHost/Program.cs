// Stand-in for Word's window: opens the .docx given on the command line, loads the add-in
// (ThisAddIn) as Word does, shows its ribbon tab's groups and buttons and the document's text,
// and raises a button's Click when it is pressed.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using NetSignWordAddin;

namespace WordHost
{
    public partial class HostWindow : System.Windows.Forms.Form
    {
        private readonly Microsoft.Office.Interop.Word.Application word;
        private readonly ThisAddIn addIn;
        private readonly FlowLayoutPanel ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = true };
        private readonly RichTextBox page = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, HideSelection = false, RightToLeft = RightToLeft.Yes, Font = new System.Drawing.Font("DejaVu Sans", 11) };
        private readonly Label status = new Label { Dock = DockStyle.Bottom, Height = 22 };
        private readonly Panel panes = new Panel { Dock = DockStyle.Right, Width = 320, Visible = false };

        public HostWindow(Microsoft.Office.Interop.Word.Application word, ThisAddIn addIn, RibbonBase[] ribbons)
        {
            this.word = word;
            this.addIn = addIn;
            Size = new Size(1100, 760);
            RightToLeft = RightToLeft.Yes;
            Controls.Add(page);
            Controls.Add(panes);
            Controls.Add(ribbon);
            Controls.Add(status);
            foreach (RibbonBase r in ribbons)
            {
                // The Office menu's items appear here as one more group of buttons, whereas Word
                // lists them in a drop-down menu under the Office button.
                AddGroup("קובץ", r.OfficeMenu.Items);
                foreach (RibbonTab tab in r.Tabs.Where(t => t.Visible))
                    foreach (RibbonGroup group in tab.Groups.Where(g => g.Visible))
                        AddGroup(tab.Label + " | " + group.Label, group.Items);
            }
            page.SelectionChanged += (s, e) => word.Selection.SetRange(page.SelectionStart, page.SelectionStart + page.SelectionLength);
            word.DocumentChange += () => BeginInvoke(new MethodInvoker(ShowDocument));
            Shown += (s, e) => ShowDocument();
        }

        private void AddGroup(string label, System.Collections.Generic.IEnumerable<RibbonControl> items)
        {
            var group = new GroupBox { Text = label, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            var buttons = new FlowLayoutPanel { Location = new Point(6, 18), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
            foreach (RibbonControl item in items.Where(i => i.Visible && !(i is RibbonSeparator)))
            {
                // Label, Enabled and visibility are read only once, when the window is built, so
                // later changes the add-in makes to them are not shown, unlike Word, which updates
                // ribbon controls when their properties change.
                var button = new Button { Text = item.Label, AutoSize = true, Enabled = item.Enabled, Tag = item };
                var gallery = item as RibbonGallery;
                if (gallery != null)
                {
                    var menu = new ContextMenuStrip { RightToLeft = RightToLeft.Yes };
                    foreach (RibbonButton choice in gallery.Buttons)
                        menu.Items.Add(choice.Label, null, (s, e) => Raise(() => gallery.PerformButtonClick(choice)));
                    button.Click += (s, e) => menu.Show(button, new Point(0, button.Height));
                }
                else
                    button.Click += (s, e) => Raise(((RibbonButton)item).PerformClick);
                buttons.Controls.Add(button);
            }
            group.Controls.Add(buttons);
            ribbon.Controls.Add(group);
        }

        private void Raise(Action click)
        {
            click();
            ShowDocument();
        }

        /// <summary>
        /// The active document's text, with its paragraphs' list level, bold, italic and indents.
        /// </summary>
        private void ShowDocument()
        {
            int start = page.SelectionStart, length = page.SelectionLength;
            Document doc = word.Documents.Count == 0 ? null : word.ActiveDocument;
            Text = "Word - " + (doc == null ? "" : doc.Name);
            page.Text = doc == null ? "" : doc.Text.Replace('\r', '\n');
            int offset = 0;
            foreach (Paragraph paragraph in doc == null ? new Paragraph[0] : doc.Story.ToArray())
            {
                page.Select(offset, paragraph.Text.Length);
                page.SelectionFont = new System.Drawing.Font(page.Font, (paragraph.Bold ? FontStyle.Bold : 0) | (paragraph.Italic ? FontStyle.Italic : 0));
                page.SelectionRightIndent = (int)paragraph.LeftIndent + 20 * paragraph.ListLevel;
                page.SelectionIndent = (int)paragraph.RightIndent;
                offset += paragraph.Text.Length + 1;
            }
            page.Select(Math.Min(start, page.TextLength), length);
            status.Text = doc == null ? "" : doc.FullName + (doc.Pictures.Count == 0 ? "" : "   |   תמונות: " + string.Join(", ", doc.Pictures)) + "   |   " + Format(word.Selection.Paragraphs[1]);

            panes.Controls.Clear();
            // Every visible pane is stacked in the single right-hand panel of fixed width,
            // ignoring each pane's own dock position and width, which Word honours.
            foreach (var pane in addIn.CustomTaskPanes.Where(p => p.Visible))
            {
                pane.Control.Dock = DockStyle.Fill;
                panes.Controls.Add(pane.Control);
                panes.Controls.Add(new Label { Text = pane.Title, Dock = DockStyle.Top });
            }
            panes.Visible = panes.Controls.Count > 0;
        }
    }

    partial class HostWindow
    {
        /// <summary>
        /// The selected paragraph's layout, as the status line shows it.
        /// </summary>
        private static string Format(Paragraph p)
        {
            return string.Format("רמת מספור {0}{1}{2}, הזחה {3}/{4}", p.ListLevel, p.Bold ? ", מודגש" : "", p.Italic ? ", נטוי" : "", p.LeftIndent, p.RightIndent);
        }
    }

    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            var word = new Microsoft.Office.Interop.Word.Application();
            if (args.Length > 0)
                word.Documents.Open(FileName: args[0]);
            var addIn = new ThisAddIn(new Microsoft.Office.Tools.Word.ApplicationFactory(), word);
            RibbonBase[] ribbons = addIn.CreateRibbonObjects();
            addIn.OnStartup();
            System.Windows.Forms.Application.Run(new HostWindow(word, addIn, ribbons));
            addIn.OnShutdown();
        }
    }
}
