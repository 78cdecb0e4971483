/*
 * Picker for the matter document to file a new version under, built on the same flow as the
 * open-document dialog. Once the form is shown, the matter tree loads on a background task.
 * Choosing a matter retitles the form with its case number and lists that matter's documents on
 * another task. Selections are copied into Datamodel, and a double-click closes with OK. The
 * designer sets the footer buttons to close with OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LegalNetLib.Models;

namespace LegalNetLib.UIForms
{
  public partial class frmSaveDocVersion : MetroFramework.Forms.MetroForm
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
    public frmSaveDocVersion()
    {
      InitializeComponent();
      matterDocs1.FilterExtentions = null;
      this.Shown += frmSaveDocVersion_Shown;
      matterDocs1.DocSelected += matterDocs1_DocSelected;
      matterDocs1.DocDblClick += matterDocs1_DocDblClick;
      // The designer names the tree field MatterTree, while the handlers keep the matterTree1
      // prefix.
      MatterTree.MatterSelected += matterTree1_MatterSelected;
    }

    public frmSaveDocVersion(string[] filterExtentions) : this()
    {
      matterDocs1.FilterExtentions = filterExtentions;

    } 

    /// <summary>
    /// Any matter selection overwrites this title with the fixed prefix and the case number.
    /// </summary>
    public frmSaveDocVersion(string[] filterExtentions, string title) : this(filterExtentions) 
    {
      this.Text = title;
      Refresh();
    } 
    
    void matterDocs1_DocDblClick(object sender, UIControls.DVDocSelectedEventArgs e)
    {
      // Document is stored before closing, so the caller can read it after ShowDialog returns OK.
      this.Datamodel.Document = e.Document;
      this.DialogResult = DialogResult.OK;
      this.Close();
    } 
    
    void matterDocs1_DocSelected(object sender, UIControls.DVDocSelectedEventArgs e)
    {
      this.Datamodel.Document = e.Document;
      // SelectedDocuments is re-read from the control on every selection, so it always holds the
      // latest multi-selection.
      this.Datamodel.SelectedDocuments = this.matterDocs1.GetSelectedDocs();
    } 
    
    void matterTree1_MatterSelected(object sender, UIControls.MatterSelectedEventArgs e)
    {
      this.Text = String.Format("תיוק מסמך כגירסה בתיק מליגל {0}", e.Matter.CaseNum);
      this.Refresh();
      // The document list is filled on a pool task after the new title is painted.
      Task.Factory.StartNew(() => matterDocs1.ShowDocs(e.Matter));
    }

    void frmSaveDocVersion_Shown(object sender, EventArgs e)
    {
            this.Activate();
            // The tree loads only after the window appears, so loading does not delay showing the
            // form.
            Task.Factory.StartNew(() => MatterTree.LoadData());
        }

    #region form model

    /// <summary>
    /// Both properties remain null until a document is selected or double-clicked.
    /// </summary>
    public class DataModel
    {
      /// <summary>
      /// Legal Document
      /// </summary>
      public ActDocument Document { get; set; }

      /// <summary>
      /// selected documents (from ctrl+clicking, etc)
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

    private void metroButtonOK_Click(object sender, EventArgs e)
    {

    }
  }
}
