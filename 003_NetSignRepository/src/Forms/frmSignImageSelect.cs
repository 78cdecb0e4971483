/*
 * Lets the user pick an image file and previews it. DataModel holds the last given or picked path,
 * and Result becomes OK only through the accept button.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NetSignRepository.Forms
{
    /// <summary>
    /// Chooses the image of the user's signature, with a preview; DataModel is its path.
    /// </summary>
    public class frmSignImageSelect : frmBase
    {
        public enum FinalizeResult
        {
            OK,
            Cancel,
        }

        private readonly PictureBox preview = new PictureBox { Size = new Size(300, 150), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };

        public FinalizeResult Result { get; private set; }
        public string DataModel { get; private set; }

        public frmSignImageSelect(string imagePath)
        {
            Text = "תמונת חתימה";
            // Stays Cancel unless the accept button is used, including when the window is simply
            // closed.
            Result = FinalizeResult.Cancel;
            AddLine("בחר קובץ תמונה של החתימה שלך", Color.Black);
            Body.Controls.Add(preview);
            ShowImage(imagePath);
            AddButton("בחר תמונה", Choose);
            AcceptButton = AddButton("אישור", () => { Result = FinalizeResult.OK; Finish(DialogResult.OK); });
            CancelButton = AddButton("ביטול", () => Finish(DialogResult.Cancel));
        }

        private void Choose()
        {
            // A single filter group of image extensions. An empty result means nothing was picked,
            // and the current preview is kept.
            string file = Shared.FileIO.SelectFile(new[] { "png,jpg,jpeg,bmp,gif" }, Text);
            if (!string.IsNullOrEmpty(file))
                ShowImage(file);
        }

        private void ShowImage(string imagePath)
        {
            // DataModel takes the path even when no such file exists, but the preview changes only
            // for an existing file, so a missing path keeps the previous picture.
            DataModel = imagePath;
            if (File.Exists(imagePath))
                preview.ImageLocation = imagePath;
        }
    }
}
