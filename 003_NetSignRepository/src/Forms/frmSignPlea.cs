/*
 * Edits a PleaDoc in place through a dialog. It has fields for the plea's name and page span, and
 * a list of annex rows whose Tag is the DocItem each row shows. Renames and annex page spans
 * change those DocItem objects at once. The rows, in their current order, become
 * DataModel.Documents only in Finish, and only after the plea's span parses; a span that fails
 * keeps the dialog open with a message.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetSignRepository.Model;
using NetSignRepository.Properties;

namespace NetSignRepository.Forms
{
    /// <summary>
    /// The plea with its annexes: the plea's name and pages, and the annexes' files, names, pages
    /// and order. Result: Cancel, Build (the PDF only) or Sign (build, then sign for court).
    /// </summary>
    public class frmSignPlea : frmBase
    {
        public enum FinalizeResult
        {
            Cancel,
            Build,
            Sign,
        }

        public FinalizeResult Result { get; private set; }
        public PleaDoc DataModel { get; private set; }

        private readonly TextBox pleaName, pleaPages, annexPages;
        private readonly Label error;
        private readonly ListView annexes = new ListView { View = View.Details, FullRowSelect = true, LabelEdit = true, HideSelection = false, MultiSelect = false, Size = new Size(520, 200) };

        public frmSignPlea(PleaDoc pleaDoc)
        {
            DataModel = pleaDoc;
            Result = FinalizeResult.Cancel;
            Text = "בקשה עם נספחים";
            pleaName = AddField("שם הבקשה", pleaDoc.Plea.Name);
            pleaPages = AddField("עמודי הבקשה (ריק = הכל)", pleaDoc.Plea.PageSpanToString());
            AddLine("נספחים", Color.Black);
            annexes.Columns.Add("שם", 200);
            annexes.Columns.Add("עמודים", 90);
            annexes.Columns.Add("קובץ", 220);
            // A null label means the edit was cancelled, so the name is kept.
            annexes.AfterLabelEdit += (s, e) => { if (e.Label != null) Annex(annexes.Items[e.Item]).Name = e.Label; };
            // Each selection change shows the selected annex's span in the pages field, or clears
            // the field when nothing is selected.
            annexes.SelectedIndexChanged += (s, e) => annexPages.Text = Selected() == null ? "" : Selected().PageSpanToString();
            Body.Controls.Add(annexes);
            foreach (DocItem item in pleaDoc.Documents)
                annexes.Items.Add(Row(item));

            var tools = new FlowLayoutPanel { AutoSize = true };
            tools.Controls.Add(Tool("הוסף קבצים", Resources.AddFileNote32, AddFiles));
            // Removes only the row; its DocItem leaves DataModel when Finish rebuilds Documents
            // from the rows.
            tools.Controls.Add(Tool("הסר", Resources.tool_Delete, () => { if (Selected() != null) annexes.SelectedItems[0].Remove(); }));
            tools.Controls.Add(Tool("שנה שם", Resources.tool_Rename, () => { if (Selected() != null) annexes.SelectedItems[0].BeginEdit(); }));
            tools.Controls.Add(Tool("קבע עמודים", Resources.tool_PageSelect, SetAnnexPages));
            tools.Controls.Add(Tool("למעלה", null, () => Move(-1)));
            tools.Controls.Add(Tool("למטה", null, () => Move(1)));
            Body.Controls.Add(tools);
            annexPages = AddField("עמודי הנספח (ריק = הכל)", "");
            error = AddLine("", Color.Red);

            AcceptButton = AddButton("הכן בקשה וחתום", () => Finish(FinalizeResult.Sign));
            AddButton("הכן בקשה", () => Finish(FinalizeResult.Build));
            CancelButton = AddButton("ביטול", () => { Result = FinalizeResult.Cancel; Finish(DialogResult.Cancel); });
        }

        private static ListViewItem Row(DocItem item)
        {
            // The columns are name, page span and file path, matching the three headers, and Tag
            // keeps the item for Annex.
            return new ListViewItem(new[] { item.Name, item.PageSpanToString(), item.FullName }) { Tag = item };
        }

        private static DocItem Annex(ListViewItem row)
        {
            return (DocItem)row.Tag;
        }

        private DocItem Selected()
        {
            return annexes.SelectedItems.Count == 0 ? null : Annex(annexes.SelectedItems[0]);
        }

        private Button Tool(string text, Image image, Action onClick)
        {
            var button = new Button { Text = text, Image = image, AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
            button.Click += (s, e) => onClick();
            return button;
        }

        private void AddFiles()
        {
            using (var dialog = new OpenFileDialog { Multiselect = true, Filter = "מסמכים ותמונות|*.doc;*.docx;*.pdf;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.bmp;*.gif" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                // Each picked file becomes a new annex that covers all pages and is named after
                // the file without its extension.
                foreach (string file in dialog.FileNames)
                    annexes.Items.Add(Row(new DocItem { FullName = file, Name = Path.GetFileNameWithoutExtension(file), AllPages = true }));
            }
        }

        private void SetAnnexPages()
        {
            DocItem item = Selected();
            if (item == null)
                return;
            // A span that does not parse shows an example of the format and leaves the row's pages
            // column as it was.
            if (!item.TryParsePageSpan(annexPages.Text))
            {
                error.Text = "טווח עמודים לא תקין, לדוגמה: 1-3,5";
                return;
            }
            error.Text = "";
            // Column 1 is redrawn from the item, so it shows the span in the item's own form
            // rather than the typed text.
            annexes.SelectedItems[0].SubItems[1].Text = item.PageSpanToString();
        }

        private void Move(int step)
        {
            if (Selected() == null)
                return;
            ListViewItem row = annexes.SelectedItems[0];
            // The index is taken before the row is removed. In rows A,B,C,D, moving B down gives
            // 2; removing B leaves A,C,D, and inserting at 2 gives A,C,B,D.
            int index = row.Index + step;
            // Moving the first row up or the last row down does nothing.
            if (index < 0 || index >= annexes.Items.Count)
                return;
            annexes.Items.Remove(row);
            annexes.Items.Insert(index, row).Selected = true;
        }

        /// <summary>
        /// An overload of the base Finish used by both build buttons. It validates the plea's span
        /// and saves the fields before closing with OK, while the cancel button skips it.
        /// </summary>
        private void Finish(FinalizeResult result)
        {
            if (!DataModel.Plea.TryParsePageSpan(pleaPages.Text))
            {
                error.Text = "טווח עמודי הבקשה לא תקין, לדוגמה: 1-3,5";
                return;
            }
            DataModel.Plea.Name = pleaName.Text.Trim();
            // The rows' current order becomes the annex order that the caller receives.
            DataModel.Documents = annexes.Items.Cast<ListViewItem>().Select(Annex).ToList();
            Result = result;
            Finish(DialogResult.OK);
        }
    }
}
