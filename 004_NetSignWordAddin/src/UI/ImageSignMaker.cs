/*
 * Places the user's saved signature image into the active Word document at the cursor, and asks
 * for an image first if none is saved. The image is kept as SignatureImage.png in the folder from
 * FileIO.GetDirectoryForImages. StartTaskNormal tries to stamp it; only when the file is missing
 * does it open a picker, store the chosen picture there as PNG, and offer to stamp it. StartTask
 * runs this in a using block and logs any exception.
 */
using System;
using NetSignRepository;
using NetSignRepository.Forms;
using NetSignRepository.Shared;
using System.IO;

namespace NetSignWordAddin.UI
{
    class ImageSignMaker : IDisposable
    {
        public String DocFileName { get; set; }
        public static void StartTask()
        {
            try
            {
                using (ImageSignMaker wm = new ImageSignMaker())
                {
                    wm.StartTaskNormal();
                }
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
            }
        }

        public void StartTaskNormal()
        {
            string signatureFilePath = Path.Combine(FileIO.GetDirectoryForImages().FullName, "SignatureImage.png");
            // StampSignature returns false only when the saved file is missing, so an existing
            // image is stamped at once and no dialog is shown.
            bool isStamped = StampSignature(signatureFilePath);
            if (isStamped)
                return;
            // This line is reached only when the saved image was missing a moment ago, so the
            // value is normally empty.
            string bitmapFile = File.Exists(signatureFilePath) ? signatureFilePath : "";


            using (frmSignImageSelect frm = new frmSignImageSelect(bitmapFile))
            {
                frm.ShowDialog();
                if (frm.Result == frmSignImageSelect.FinalizeResult.Cancel)
                    return;
                bitmapFile = frm.DataModel;
            }

            if (!File.Exists(bitmapFile))
                return;

            try
            {
                // Re-encoding to PNG at the fixed path keeps any format Image.FromFile can read in
                // one known form; the using block releases the source image before the alert.
                using (System.Drawing.Image im = System.Drawing.Image.FromFile(bitmapFile))
                    im.Save(signatureFilePath, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);
                return;
            }


            using (frmAlert frm = new frmAlert("תמונת חתימה נבחרה בהצלחה", "האם להוסיף את החתימה למסמך הנוכחי?"))
            {
                frm.ShowDialog();
                if (frm.Result == frmAlert.FinalizeResult.Positive)
                    isStamped = StampSignature(signatureFilePath);
            }    
        }



        bool StampSignature(string signatureImageFileName)
        {
            if (!File.Exists(signatureImageFileName))
                return false;

            try
            {
                Microsoft.Office.Interop.Word.InlineShapes isi = Public.WordExtender.WordApp.Selection.InlineShapes;

                // The picture is embedded rather than linked and inserted at the selection. It is
                // then turned into a floating shape placed behind the text, so it can sit over
                // lines without pushing them aside.
                Microsoft.Office.Interop.Word.InlineShape inlineShape = isi.AddPicture(signatureImageFileName, false, true, System.Reflection.Missing.Value);
                Microsoft.Office.Interop.Word.Shape shapeSign = inlineShape.ConvertToShape();
                shapeSign.WrapFormat.Type = Microsoft.Office.Interop.Word.WdWrapType.wdWrapBehind;
            }
            catch (Exception ex)
            {
                Public.Helper.ErrLog(ex);

                return true;
            }

            return true;
        }        

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
