/*
 * Dialog for choosing where to file a document: the user picks an item in MatterTree and edits a
 * file name, and OK copies both into Datamodel. The tree loads on a background task once the form
 * is shown, and each selection updates the title and SelectedMatter. OK closes the dialog through
 * its DialogResult. If no matter with a non-zero ID is selected, a message appears instead and
 * IsAbortFormClose makes FormClosing cancel that one close.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using LegalNetLib.UIForms;
using LegalNetLib.UIControls;
using LegalNetLib.UIModels;
using System.Runtime.InteropServices;
using LegalNetLib.Core;
using LegalNetLib.Models;
using LegalNetLib.Data;
using System.Diagnostics;
using System.Reflection;

namespace LegalNetLib.UIForms
{
    public partial class frmSaveDoc : UIMetroForm
    {
        ViewMatterTreeItem SelectedMatter;
        /// <summary>
        /// Set by the OK handler when validation fails. FormClosing consumes it, cancelling one
        /// close and then clearing it so Cancel and later closes go through.
        /// </summary>
        bool IsAbortFormClose;

        [DllImport("User32", CharSet = CharSet.Auto, ExactSpelling = true)]
        static extern int SetForegroundWindow(IntPtr hwnd);
        public frmSaveDoc(string defaultNameForFile)
        {
            // Datamodel is created before the controls, so the handlers always have an object to
            // write into.
            Datamodel = new SaveDialogData();
            InitializeComponent();
            SelectedMatter = null;
            this.metroTextBox1.Text = defaultNameForFile;

            this.TabMain.TabPages.Add("new", "מסמך חדש בתיק");
            this.TabMain.TabPages.Add("version", "גרסה חדשה של מסמך קיים");
           
            this.MatterTree.MatterSelected += MatterTree_MatterSelected;
            this.Shown += frmSaveDoc_Shown;
            this.FormClosing += frmSaveDoc_FormClosing;
           
        }

        private void frmSaveDoc_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(this.IsAbortFormClose)
            {
                e.Cancel = true;
            }
            this.IsAbortFormClose = false;
        }

        private void frmSaveDoc_Shown(object sender, EventArgs e)
        {
            this.Activate();
            // LoadData runs off the UI thread, so the form appears before the tree is filled.
            Task.Factory.StartNew(() =>
                {
                    this.MatterTree.LoadData();
                });
        }

        ~frmSaveDoc()
        {
            this.MatterTree.MatterSelected -= MatterTree_MatterSelected;
        }
        void MatterTree_MatterSelected(object sender, LegalNetLib.UIControls.MatterSelectedEventArgs e)
        {
            this.Text = "תיוק בליגל";
            // RESULT, MATTER and FOLDER items append their text to the base title. Any other kind
            // keeps the base title but is still stored as SelectedMatter.
            if (e.Matter.Key == ViewMatterTreeItem.EnumKey.RESULT || e.Matter.Key == ViewMatterTreeItem.EnumKey.MATTER)
            {
                this.Text = string.Format("תיוק בליגל {0}", e.Matter.Text);
            }
            if (e.Matter.Key == ViewMatterTreeItem.EnumKey.FOLDER)
            {
                this.Text = string.Format("תיוק בליגל {0}", e.Matter.Text);
            }
            this.Refresh();
            SelectedMatter = e.Matter;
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
            //Validate
            if (this.SelectedMatter == null || this.SelectedMatter.ID == 0)
            {
                this.IsAbortFormClose = true;
                MetroFramework.MetroMessageBox.Show(this, "\n\nלא בחרת תיק ליגל לשמירת המסמך\nאנא בחר תיק מהרשימה", "שים לב");
            }

            Datamodel.FileName = this.metroTextBox1.Text;
            Datamodel.Matter = this.SelectedMatter;
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            // Right-clicking the small panel shows the file version of the assembly containing
            // this form, or the exception text if the version cannot be read.
            if(e.Button == MouseButtons.Right)
            {
                try
                {
                    var version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                    MessageBox.Show(string.Format("LegalNetLib version\n\n{0}",version));
                }
                catch(Exception ex)
                {
                    MessageBox.Show(string.Format("error\n\n{0}", ex.ToString()));
                }
            }
        }
 

    }
}
