/*
 * Shows the documents of one matter in a list view with a search box above it, and tells listeners
 * which document was selected or double-clicked. ShowDocs stores the matter, loads its documents
 * through ActDocument.GetItems, optionally narrows them by file extension, and binds them to the
 * view. Typing in the search box runs FilterItems, which either filters the loaded list in memory
 * or, for the root node, queries again. ListItems and MatterCurrent are the shared state that
 * ShowDocs must set before any filtering runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LegalNetLib.UIModels;
using LegalNetLib.Models;
using BrightIdeasSoftware;
using System.Drawing;
using MetroFramework.Forms;

namespace LegalNetLib.UIControls
{
    public partial class MatterDocs : UserControl
    {
        /// <summary>
        /// The documents last loaded for the current matter; in-memory search filters this set, so
        /// it must be loaded before the text box changes.
        /// </summary>
        IEnumerable<ActModel> ListItems;
        ViewMatterTreeItem MatterCurrent;

        #region קונסטרקטור        
        public MatterDocs() : base()
        {
            InitializeComponent();
            DataViewTheme();
            DataViewBehaviour();
            // DataViewSetModel must run after DataViewTheme, because CreateDescribedTaskRenderer
            // copies the list's font as it is set there.
            DataViewSetModel<ActDocument>();

            this.metroTextBox1.Visible = false;
            this.metroTextBox1.TextChanged += new EventHandler(metroTextBox1_TextChanged);
            this.dv.MouseDoubleClick += new MouseEventHandler(dv_MouseDoubleClick);
            this.dv.SelectedIndexChanged += new EventHandler(dv_SelectedIndexChanged);

            
        }        
        /// <summary>
        /// Lower-case extensions with a leading dot, such as ".docx", since LoadViewModel compares
        /// them to Path.GetExtension output after ToLower; null shows every extension.
        /// </summary>
        public string[] FilterExtentions { get; set; }
        #endregion
        #region אירועים
        public event EventHandler<DVDocSelectedEventArgs> DocSelected;
        public event EventHandler<DVDocSelectedEventArgs> DocDblClick;
        #endregion
        #region destructor : מוחק הגדרות
        ~MatterDocs()
        {
            ListItems = null;
            this.metroTextBox1.TextChanged -= new EventHandler(metroTextBox1_TextChanged);
            this.dv.MouseDoubleClick -= new MouseEventHandler(dv_MouseDoubleClick);
            this.dv.SelectedIndexChanged -= new EventHandler(dv_SelectedIndexChanged);
        }
        #endregion

        void dv_SelectedIndexChanged(object sender, EventArgs e)
        {            
            ActDocument doc = (ActDocument)dv.SelectedObject;

            OnDocSelected(new DVDocSelectedEventArgs() { Document = doc });
        }
        void dv_MouseDoubleClick(object sender, MouseEventArgs e)
        {            
            ActDocument doc = (ActDocument)dv.SelectedObject;
            // The event is raised only when the row under the pointer is selected, so a
            // double-click elsewhere in the list does not report the current selection.
            if (dv.HitTest(e.X, e.Y).Item.Selected)
            {
                OnDocDblClick(new DVDocSelectedEventArgs() { Document = doc });
            }
        }

        #region טעינת המודל
        public void ShowDocs(ViewMatterTreeItem matter)
        {
            MatterCurrent = matter;
            LoadViewModel();
            // Clearing the text fires TextChanged, so FilterItems("") runs: for a normal matter it
            // rebinds the full ListItems, for the root node it empties the list.
            System.Windows.Forms.MethodInvoker temp = delegate
            {
                // The box shows when documents were found, or always for the root node, where
                // searching is the only way to load documents.
                metroTextBox1.Visible = (this.ListItems.Count() > 0 | MatterCurrent.Key == ViewMatterTreeItem.EnumKey.ROOT);
                metroTextBox1.Text = string.Empty;            
            };
            metroTextBox1.BeginInvoke(temp);//חייב להיות הגדרה בצורה הזאת כדי למנוע קריסה של תפריט על פני תפריט עליון

        }
        /// <summary>
        /// q is passed as-is to GetItems as an extra condition; an empty string loads every
        /// document of MatterCurrent.ID.
        /// </summary>
        private void LoadViewModel(string q = "")
        {
            ActDocument ctrl = new ActDocument();            
            ListItems = ctrl.GetItems(MatterCurrent.ID, q);
            
            //סינון מסמכים לפי סיומת אם הוגדרה
            if (FilterExtentions != null)
                ListItems = new List<ActModel>(ListItems).Where(x => FilterExtentions.Contains(System.IO.Path.GetExtension(x.Attachment).ToLower())).ToList();
            
            dv.SetObjects(this.ListItems);

        }
        #endregion
        #region פילטר
        /// <summary>
        /// Root node: the list is reset to empty, and only queries longer than three characters
        /// load anything. Example: "lea" leaves it empty, while "lease" reloads with ID -1 and a
        /// LIKE condition on ActTeur with quotes doubled. Other matters: the text is split on
        /// spaces, blanks and repeats removed, and a document stays if its Subject plus
        /// CaseDescription contains every word, case-sensitively. "lease draft" keeps only items
        /// containing both words.
        /// </summary>
        private void FilterItems(string q)
        {
            if (MatterCurrent.Key == ViewMatterTreeItem.EnumKey.ROOT)
            {
                MatterCurrent.ID = 0;
                ListItems = new List<ActDocument>();
                dv.SetObjects(this.ListItems);            
            }
            if (string.IsNullOrEmpty(q))
            {
                dv.SetObjects(ListItems);
                return;
            }
            if (MatterCurrent.Key == ViewMatterTreeItem.EnumKey.ROOT && q.Length > 3)
            {
                MatterCurrent.ID = -1;
                LoadViewModel(string.Format("ActTeur LIKE N'%{0}%'", q.Replace("'", "''")));
            }
            else if (MatterCurrent.Key != ViewMatterTreeItem.EnumKey.ROOT)
            {
                var queryItems = q.Split(' ');
                queryItems = queryItems.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToArray();
                var results = ListItems.Where(m => queryItems.All((m.Subject + " " + m.CaseDescription).Contains)).ToList();
                dv.SetObjects(results);
            }
        }
        #endregion


        #region עיצוב והגדרות לעמוד
        #region עיצוב
        private void DataViewTheme()
        {
            this.dv.Margin = new System.Windows.Forms.Padding(10);
            this.dv.View = System.Windows.Forms.View.Details;
            this.dv.EmptyListMsg = "לא נמצאו מסמכים";
            this.dv.Font = new System.Drawing.Font("Arial", 9F);
            this.dv.RowHeight = 54;
            this.dv.ShowGroups = false;
            this.dv.UseResizeColumnsToFillWeight = true;
            this.dv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.dv.GridLinePlus = ObjectListView.GridLineOption.Dottet;
            this.dv.SelectedBackColor = Color.FromArgb(132, 203, 239);
            this.dv.SelectedForeColor = Color.White;
            this.dv.UnfocusedSelectedBackColor = Color.FromArgb(132, 203, 239);
            this.dv.UnfocusedSelectedForeColor = Color.White;
        }
        private void DataViewBehaviour()
        {
            this.dv.MultiSelect = true;
            this.dv.FullRowSelect = true;
        }
        private void DataViewSetModel<T>()
        {
            // An empty List<T> lets the view build its columns from T's properties; the GetColumn
            // calls below then reshape the first four of them.
            this.dv.DataSource = new List<T>();
            // Column 0 shows no aspect text of its own: its renderer draws the IconId image and
            // the Subject as the description line.
            dv.GetColumn(0).Renderer = CreateDescribedTaskRenderer("Subject", 9, Color.Black);
            dv.GetColumn(0).CellVerticalAlignment = System.Drawing.StringAlignment.Near;
            dv.GetColumn(0).AspectName = "";
            dv.GetColumn(0).ImageAspectName = "IconId";
            dv.GetColumn(0).CellPadding = new Rectangle(10, 1, 0, 0);
            dv.GetColumn(0).WordWrap = true;
            // Fill weights 3, 1, 1 and 2 share the width, so the first column takes half; columns
            // 1 and 2 are capped at 100 pixels.
            dv.GetColumn(0).WidthFillWeight = 3;

            dv.GetColumn(1).CellVerticalAlignment = StringAlignment.Near;
            dv.GetColumn(1).AspectName = "DateCreated";
            dv.GetColumn(1).AspectToStringFormat = "{0:dd/MM/yyyy}";
            dv.GetColumn(1).WidthFillWeight = 1;
            dv.GetColumn(1).WidthFillWeightMaxWidth = 100;

            dv.GetColumn(2).CellVerticalAlignment = StringAlignment.Near;
            dv.GetColumn(2).AspectName = "FromName";
            dv.GetColumn(2).WidthFillWeight = 1;
            dv.GetColumn(2).WidthFillWeightMaxWidth = 100;

            // Column 3 uses ActKindName as its title and CaseDescription as a smaller grey
            // description below it.
            dv.GetColumn(3).Renderer = CreateDescribedTaskRenderer("CaseDescription", 8, Color.FromArgb(125, 125, 125));
            dv.GetColumn(3).AspectName = "ActKindName";
            dv.GetColumn(3).TextAlign = HorizontalAlignment.Right;
            dv.GetColumn(3).CellPadding = new Rectangle(0, 0, 10, 0);
            dv.GetColumn(3).WidthFillWeight = 2;
        }
        /// <summary>
        /// Builds the list from every selected row, so multi-select returns several documents; a
        /// row that is not an ActDocument is added as null.
        /// </summary>
        public List<ActDocument> GetSelectedDocs()
        {
            List<ActDocument> docs = new List<ActDocument>();
            foreach (object o in dv.SelectedObjects)
            {
                docs.Add(o as ActDocument);
            }
            return docs;
        }
        private DescribedTaskRenderer CreateDescribedTaskRenderer(string fieldDescription, int fontSizeDescription, Color colorDescription)
        {
            DescribedTaskRenderer renderer = new DescribedTaskRenderer();
            // IconId values are looked up in imageListTask, whose images are loaded from the
            // control's resources.
            renderer.ImageList = imageListTask;
            renderer.DescriptionAspectName = fieldDescription;
            renderer.TitleFont = this.dv.Font;
            renderer.DescriptionColor = colorDescription;
            renderer.DescriptionFont = new Font("Arial", fontSizeDescription);
            renderer.ImageTextSpace = 6;
            renderer.TitleDescriptionSpace = 16;            
            renderer.UseGdiTextRendering = false;
            return renderer;
        }

        private void metroTextBox1_TextChanged(object sender, EventArgs e)
        {
            FilterItems(metroTextBox1.Text);
        }
        #endregion
        #endregion

        protected virtual void OnDocSelected(DVDocSelectedEventArgs e)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null call.
            EventHandler<DVDocSelectedEventArgs> handler = DocSelected;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        protected virtual void OnDocDblClick(DVDocSelectedEventArgs e)
        {
            EventHandler<DVDocSelectedEventArgs> handler = DocDblClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }


    }

    public class DVDocSelectedEventArgs : EventArgs
    {
        public ActDocument Document { get; set; }
    }
}
