using System;
using MetroFramework.Forms;
using System.Windows.Forms;
using LegalNetLib.UIControls;

namespace LegalNetLib.UIForms
{
    partial class frmSaveDocWithList
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelHeader;
        private MetroFramework.Controls.MetroTabControl TabMain;
        private System.Windows.Forms.Panel panelFooter;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroTextBox metroTextBox1;
        private MetroFramework.Controls.MetroButton metroButtonCancel;
        private MetroFramework.Controls.MetroButton metroButtonOK;
        private System.Windows.Forms.Panel panel1;
        private SplitContainer splitContainer1;
        private LegalNetLib.UIControls.MatterTree MatterTree;
        private MatterDocs matterDocs1;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.TabMain = new MetroFramework.Controls.MetroTabControl();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.metroTextBox1 = new MetroFramework.Controls.MetroTextBox();
            this.metroButtonCancel = new MetroFramework.Controls.MetroButton();
            this.metroButtonOK = new MetroFramework.Controls.MetroButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.MatterTree = new LegalNetLib.UIControls.MatterTree();
            this.matterDocs1 = new LegalNetLib.UIControls.MatterDocs();
            this.panelHeader.SuspendLayout();
            this.panelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.TabMain);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(20, 60);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(954, 42);
            this.panelHeader.TabIndex = 0;
            // 
            // TabMain
            // 
            this.TabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabMain.FontSize = MetroFramework.MetroTabControlSize.Medium;
            this.TabMain.HotTrack = true;
            this.TabMain.Location = new System.Drawing.Point(0, 0);
            this.TabMain.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.TabMain.Name = "TabMain";
            this.TabMain.Size = new System.Drawing.Size(954, 42);
            this.TabMain.TabIndex = 0;
            this.TabMain.UseSelectable = true;
            this.TabMain.Visible = false;
            this.TabMain.SelectedIndexChanged += new System.EventHandler(this.TabMain_SelectedIndexChanged);
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.metroLabel1);
            this.panelFooter.Controls.Add(this.metroTextBox1);
            this.panelFooter.Controls.Add(this.metroButtonCancel);
            this.panelFooter.Controls.Add(this.metroButtonOK);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(20, 513);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(954, 122);
            this.panelFooter.TabIndex = 1;
            // 
            // metroLabel1
            // 
            this.metroLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontSize = MetroFramework.MetroLabelSize.Medium;
            this.metroLabel1.Location = new System.Drawing.Point(850, 9);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(90, 25);
            this.metroLabel1.TabIndex = 3;
            this.metroLabel1.Text = "שם מסמך";
            // 
            // metroTextBox1
            // 
            this.metroTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.metroTextBox1.CustomButton.Image = null;
            this.metroTextBox1.CustomButton.Location = new System.Drawing.Point(585, 2);
            this.metroTextBox1.CustomButton.Name = "";
            this.metroTextBox1.CustomButton.Size = new System.Drawing.Size(35, 35);
            this.metroTextBox1.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.metroTextBox1.CustomButton.TabIndex = 1;
            this.metroTextBox1.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.metroTextBox1.CustomButton.UseSelectable = true;
            this.metroTextBox1.CustomButton.Visible = false;
            this.metroTextBox1.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.metroTextBox1.Lines = new string[] {
        "metroTextBox1"};
            this.metroTextBox1.Location = new System.Drawing.Point(217, 10);
            this.metroTextBox1.MaxLength = 32767;
            this.metroTextBox1.Name = "metroTextBox1";
            this.metroTextBox1.PasswordChar = '\0';
            this.metroTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.metroTextBox1.SelectedText = "";
            this.metroTextBox1.SelectionLength = 0;
            this.metroTextBox1.SelectionStart = 0;
            this.metroTextBox1.ShortcutsEnabled = true;
            this.metroTextBox1.Size = new System.Drawing.Size(623, 40);
            this.metroTextBox1.TabIndex = 0;
            this.metroTextBox1.Text = "metroTextBox1";
            this.metroTextBox1.UseSelectable = true;
            this.metroTextBox1.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.metroTextBox1.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // metroButtonCancel
            // 
            this.metroButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.metroButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.metroButtonCancel.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.metroButtonCancel.Location = new System.Drawing.Point(842, 64);
            this.metroButtonCancel.Name = "metroButtonCancel";
            this.metroButtonCancel.Size = new System.Drawing.Size(98, 49);
            this.metroButtonCancel.TabIndex = 2;
            this.metroButtonCancel.Text = "בטל";
            this.metroButtonCancel.UseSelectable = true;
            // 
            // metroButtonOK
            // 
            this.metroButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.metroButtonOK.FontSize = MetroFramework.MetroButtonSize.Medium;
            this.metroButtonOK.Location = new System.Drawing.Point(18, 64);
            this.metroButtonOK.Name = "metroButtonOK";
            this.metroButtonOK.Size = new System.Drawing.Size(98, 49);
            this.metroButtonOK.TabIndex = 1;
            this.metroButtonOK.Text = "שמור";
            this.metroButtonOK.UseSelectable = true;
            this.metroButtonOK.Click += new System.EventHandler(this.metroButtonOK_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(970, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(51, 19);
            this.panel1.TabIndex = 3;
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(20, 102);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.MatterTree);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitContainer1.Panel1MinSize = 250;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.matterDocs1);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.splitContainer1.Size = new System.Drawing.Size(954, 411);
            this.splitContainer1.SplitterDistance = 327;
            this.splitContainer1.TabIndex = 4;
            // 
            // matterTree
            // 
            this.MatterTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MatterTree.Location = new System.Drawing.Point(0, 0);
            this.MatterTree.Name = "matterTree";
            this.MatterTree.Size = new System.Drawing.Size(327, 411);
            this.MatterTree.TabIndex = 0;
            // 
            // matterDocs1
            // 
            this.matterDocs1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matterDocs1.FilterExtentions = null;
            this.matterDocs1.Location = new System.Drawing.Point(0, 0);
            this.matterDocs1.Name = "matterDocs1";
            this.matterDocs1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.matterDocs1.Size = new System.Drawing.Size(623, 411);
            this.matterDocs1.TabIndex = 0;
            // 
            // frmSaveDocWithList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 655);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Name = "frmSaveDocWithList";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.Text = "תיוק בליגל";
            this.panelHeader.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.panelFooter.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }


}
