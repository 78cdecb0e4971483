namespace LegalNetLib.UIControls
{
    partial class MatterDocs
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatterDocs));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.metroTextBox1 = new MetroFramework.Controls.MetroTextBox();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.panelBody = new System.Windows.Forms.Panel();
            this.dv = new BrightIdeasSoftware.DataListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.imageListTask = new System.Windows.Forms.ImageList(this.components);
            this.panelHeader.SuspendLayout();
            this.panelBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dv)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.metroTextBox1);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(628, 32);
            this.panelHeader.TabIndex = 0;
            // 
            // metroTextBox1
            // 
            this.metroTextBox1.CustomButton.Image = null;
            this.metroTextBox1.CustomButton.Location = new System.Drawing.Point(598, 2);
            this.metroTextBox1.CustomButton.Name = "";
            this.metroTextBox1.CustomButton.Size = new System.Drawing.Size(27, 27);
            this.metroTextBox1.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.metroTextBox1.CustomButton.TabIndex = 1;
            this.metroTextBox1.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.metroTextBox1.CustomButton.UseSelectable = true;
            this.metroTextBox1.CustomButton.Visible = false;
            this.metroTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.metroTextBox1.FontSize = MetroFramework.MetroTextBoxSize.Tall;
            this.metroTextBox1.Lines = new string[0];
            this.metroTextBox1.Location = new System.Drawing.Point(0, 0);
            this.metroTextBox1.MaxLength = 32767;
            this.metroTextBox1.Name = "metroTextBox1";
            this.metroTextBox1.PasswordChar = '\0';
            this.metroTextBox1.PromptText = "חפש מסמך";
            this.metroTextBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.metroTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.metroTextBox1.SelectedText = "";
            this.metroTextBox1.SelectionLength = 0;
            this.metroTextBox1.SelectionStart = 0;
            this.metroTextBox1.ShortcutsEnabled = true;
            this.metroTextBox1.Size = new System.Drawing.Size(628, 32);
            this.metroTextBox1.TabIndex = 1;
            this.metroTextBox1.UseSelectable = true;
            this.metroTextBox1.WaterMark = "חפש מסמך";
            this.metroTextBox1.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.metroTextBox1.WaterMarkFont = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            // 
            // panelFooter
            // 
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 421);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(628, 10);
            this.panelFooter.TabIndex = 1;
            this.panelFooter.Visible = false;
            // 
            // panelBody
            // 
            this.panelBody.Controls.Add(this.dv);
            this.panelBody.Controls.Add(this.panel1);
            this.panelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBody.Location = new System.Drawing.Point(0, 32);
            this.panelBody.Name = "panelBody";
            this.panelBody.Size = new System.Drawing.Size(628, 389);
            this.panelBody.TabIndex = 2;
            // 
            // dv
            // 
            this.dv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dv.CellEditUseWholeCell = false;
            this.dv.DataSource = null;
            this.dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dv.GridLinePlus = BrightIdeasSoftware.ObjectListView.GridLineOption.Dottet;
            this.dv.GridLinePlusColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.dv.Location = new System.Drawing.Point(10, 0);
            this.dv.Name = "dv";
            this.dv.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.dv.RightToLeftLayout = true;
            this.dv.Size = new System.Drawing.Size(618, 389);
            this.dv.TabIndex = 1;
            this.dv.UseCompatibleStateImageBehavior = false;
            this.dv.UseResizeColumnsToFillWeight = false;
            this.dv.View = System.Windows.Forms.View.Details;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(10, 389);
            this.panel1.TabIndex = 0;
            this.panel1.Visible = false;
            // 
            // imageListTask
            // 
            this.imageListTask.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTask.ImageStream")));
            this.imageListTask.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTask.Images.SetKeyName(0, "def.gif");
            this.imageListTask.Images.SetKeyName(1, "Chromium.gif");
            this.imageListTask.Images.SetKeyName(2, "Excel alt 2.gif");
            this.imageListTask.Images.SetKeyName(3, "iTunes.gif");
            this.imageListTask.Images.SetKeyName(4, "My Video apps.gif");
            this.imageListTask.Images.SetKeyName(5, "Notifications.gif");
            this.imageListTask.Images.SetKeyName(6, "Outlook alt 2.gif");
            this.imageListTask.Images.SetKeyName(7, "PDF.gif");
            this.imageListTask.Images.SetKeyName(8, "Pictures.gif");
            this.imageListTask.Images.SetKeyName(9, "PowerPoint alt 2.gif");
            this.imageListTask.Images.SetKeyName(10, "Word alt 2.gif");
            // 
            // MatterDocs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Name = "MatterDocs";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(628, 431);
            this.panelHeader.ResumeLayout(false);
            this.panelBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Panel panelBody;
        private System.Windows.Forms.Panel panel1;
        private MetroFramework.Controls.MetroTextBox metroTextBox1;
        private BrightIdeasSoftware.DataListView dv;
        private System.Windows.Forms.ImageList imageListTask;
    }
}
