/*
 * A save dialog where the user picks a matter in a MatterTree, sees its documents in a MatterDocs
 * list, and enters a file name. On OK the name and the selected matter are written to Datamodel,
 * which the constructor sets to a new SaveDialogData. Selecting a matter updates the title,
 * records SelectedMatter and loads that matter's office files on a background task. The tree
 * itself loads on a background task once the form is shown. If OK is pressed without a matter, the
 * IsAbortFormClose flag makes the FormClosing handler cancel that one close.
 */
using System;
using System.Threading.Tasks;
using MetroFramework;
using MetroFramework.Forms;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LegalNetLib.UIControls;
using LegalNetLib.UIModels;

namespace LegalNetLib.UIForms
{
    public partial class frmSaveDocWithList : UIMetroForm
    {
        ViewMatterTreeItem SelectedMatter;
        /// <summary>
        /// This flag lasts for one close attempt only; FormClosing clears it after each attempt.
        /// </summary>
        private bool IsAbortFormClose;

        public frmSaveDocWithList(string defaultNameForFile)
        {
            this.Datamodel = new SaveDialogData();

            InitializeComponent();

            this.SelectedMatter = null;

            this.metroTextBox1.Text = defaultNameForFile;

            // The keys "new" and "version" are the names TabMain_SelectedIndexChanged compares
            // against.
            this.TabMain.TabPages.Add("new", "מסמך חדש בתיק");
            this.TabMain.TabPages.Add("version", "גרסה חדשה של מסמך קיים");

            //tree - select event
            MatterTree.MatterSelected += MatterTree_MatterSelected;
            this.Shown += frmSaveDocWithList_Shown;
            this.FormClosing += frmSaveDocWithList_FormClosing;
        }

        private void frmSaveDocWithList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the pending close, then resets the flag so the next close goes through.
            if (this.IsAbortFormClose)
            {
                e.Cancel = true;
            }
            this.IsAbortFormClose = false;
        }

        [DllImport("User32")]
        private static extern int SetForegroundWindow(IntPtr hwnd);
        /// <summary>
        /// Brings the dialog forward, then loads the tree off the UI thread.
        /// </summary>
        void frmSaveDocWithList_Shown(object sender, EventArgs e)
        {
            this.Activate();

            Task.Factory.StartNew(() =>
            {
                this.MatterTree.LoadData();
            });
        }

        ~frmSaveDocWithList()
        {
            this.MatterTree.MatterSelected -= MatterTree_MatterSelected;
        }

        void MatterTree_MatterSelected(object sender, MatterSelectedEventArgs e)
        {
            this.Text = "תיוק בליגל";

            // For RESULT, MATTER and FOLDER items the item's text is added to the title; other
            // keys keep the plain title set above.
            if (e.Matter.Key == ViewMatterTreeItem.EnumKey.RESULT ||
                e.Matter.Key == ViewMatterTreeItem.EnumKey.MATTER)
            {
                this.Text = string.Format("תיוק בליגל {0}", e.Matter.Text);
            }

            if (e.Matter.Key == ViewMatterTreeItem.EnumKey.FOLDER)
            {
                this.Text = string.Format("תיוק בליגל {0}", e.Matter.Text);
            }

            this.Refresh();

            Task.Factory.StartNew(() =>
            {

                // The extension filter is set before ShowDocs, inside the background task.
                matterDocs1.FilterExtentions = new string[] { ".doc", ".docx", ".pdf", ".xls", ".xlsx", ".ppt", ".pptx" };
                matterDocs1.ShowDocs(e.Matter);

            });

            // This is recorded after the document load has been started, not after it ends.
            this.SelectedMatter = e.Matter;

        }




        private void TabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.TabMain.SelectedTab.Name == "new")
            {
                Console.Write("new");
            }

            if (this.TabMain.SelectedTab.Name == "version")
            {
                Console.Write("new");
            }
        }

        private void metroButtonOK_Click(object sender, EventArgs e)
        {
            // A null selection or an ID of 0 counts as no matter chosen. The flag cancels the
            // close that the OK button's DialogResult would start.
            if (SelectedMatter == null || SelectedMatter.ID == 0)
            {
                this.IsAbortFormClose = true;
                MetroMessageBox.Show(this, "\n\nלא בחרת תיק ליגל לשמירת המסמך\nאנא בחר תיק מהרשימה", "שים לב");
            }

            Datamodel.FileName = this.metroTextBox1.Text;
            Datamodel.Matter = this.SelectedMatter;
        }

        /// <summary>
        /// A right-click on this small panel shows the file version of the executing assembly, or
        /// the exception text if that lookup fails.
        /// </summary>
        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button== System.Windows.Forms.MouseButtons.Right)
            {
                try
                {
                    string v = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
                    MessageBox.Show(string.Format("LegalNetLib version\n\n{0}",v));
                }
                catch(Exception ex)
                {
                    MessageBox.Show(string.Format("error\n\n{0}",ex.ToString()));
                }
            }
        }


    }
}
