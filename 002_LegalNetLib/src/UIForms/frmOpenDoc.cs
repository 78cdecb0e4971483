/*
 * Modal picker for a document stored under a matter. Once the form is shown, the matter tree loads
 * on a background task. Choosing a matter puts its case number in the title and lists that
 * matter's documents on another task. Selecting documents copies the focused one and the control's
 * current selection into Datamodel. A double-click stores the document and closes with OK, and the
 * designer sets the footer buttons to close with OK or Cancel. Right-clicking the small corner
 * panel shows the assembly's file version.
 */
using LegalNetLib.Models;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading.Tasks;

namespace LegalNetLib.UIForms
{
  public partial class frmOpenDoc : MetroForm
  {
    [System.Runtime.InteropServices.DllImport("User32", EntryPoint = "SetForegroundWindow")]
    private static extern int SetForegroundWindow(IntPtr hwnd);

    /// <summary>
    /// form model
    /// </summary>
    public DataModel Datamodel = new DataModel();

    /// <summary>
    /// ctor
    /// </summary>
    public frmOpenDoc()
    {
      InitializeComponent();

      // The filtered constructors chain through this one, so their filter is assigned after this
      // null and replaces it.
      matterDocs1.FilterExtentions = null;
      this.Shown += frmOpenDoc_Shown;
      matterDocs1.DocSelected += matterDocs1_DocSelected;
      matterDocs1.DocDblClick += matterDocs1_DocDblClick;
      matterTree1.MatterSelected += matterTree1_MatterSelected;
    }

    public frmOpenDoc(string[] filterExtentions) : this()
    {
      matterDocs1.FilterExtentions = filterExtentions;

    } 

    /// <summary>
    /// The custom title lasts only until a matter is chosen, because matterTree1_MatterSelected
    /// then rewrites Text with its own prefix and the case number.
    /// </summary>
    public frmOpenDoc(string[] filterExtentions, string title) : this(filterExtentions) 
    {
      this.Text = title;
      Refresh();
    } 
    
    void matterDocs1_DocDblClick(object sender, UIControls.DVDocSelectedEventArgs e)
    {
      this.Datamodel.Document = e.Document;
      // Document is stored before DialogResult is set, so a caller that gets OK from ShowDialog
      // can read the chosen document from Datamodel.
      this.DialogResult = DialogResult.OK;
      this.Close();
    } 
    
    void matterDocs1_DocSelected(object sender, UIControls.DVDocSelectedEventArgs e)
    {
      this.Datamodel.Document = e.Document;
            // Document comes from the event, but SelectedDocuments is read back from the control,
            // so a ctrl-click selection is captured as the whole current set.
            this.Datamodel.SelectedDocuments = this.matterDocs1.GetSelectedDocs();
    }
    
    void matterTree1_MatterSelected(object sender, UIControls.MatterSelectedEventArgs e)
    {
      this.Text = String.Format("פתח מסמך מליגל {0}", e.Matter.CaseNum);
      this.Refresh();
      // ShowDocs runs on a pool task, so the title refresh above shows before the document list
      // fills.
      Task.Factory.StartNew(() => matterDocs1.ShowDocs(e.Matter));
    }

    void frmOpenDoc_Shown(object sender, EventArgs e)
    {
            this.Activate();
            // Loading waits for Shown, so the window is visible and active while the matters load.
            Task.Factory.StartNew(() => matterTree1.LoadData());
        }

    #region form model

    /// <summary>
    /// Both properties stay null until a document is selected, so OK pressed without a selection
    /// leaves Document null.
    /// </summary>
    public class DataModel
    {
      /// <summary>
      /// Legal Document
      /// </summary>
      public ActDocument Document { get; set; }

            /// <summary>
            /// Represents selected documents (from ctrl+clicking, etc)
            /// </summary>
            public List<ActDocument> SelectedDocuments { get; set; }
        }

    #endregion

    private void matterTree1_Load(object sender, EventArgs e)
    {

    }

    private void matterDocs1_Load(object sender, EventArgs e)
    {

    }

    
        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button responds, and any error reading the version is shown in a
            // message box instead of being thrown.
            if (e.Button == MouseButtons.Right)
            {
                try
                {
                    var currentversion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                    System.Windows.Forms.MessageBox.Show(String.Format("LegalNetLib version\n\n{0}", currentversion));
                }
                catch (Exception x)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("error\n\n{0}", x.ToString()));
                }
                
            }

        }
  }
}
