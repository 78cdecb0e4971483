using System.Drawing;
using System.Windows.Forms;
using NetSignRepository.Forms;

namespace NetSignWordAddin.Forms
{
    /// <summary>
    /// Tells that the Legal program can't be reached from this computer.
    /// </summary>
    public class frmLegalAppMissing : frmBase
    {
        public frmLegalAppMissing()
        {
            Text = "נט-סיין";
            AddLine("תוכנת ליגל לא נמצאה", Color.Black, true);
            AddLine("לא ניתן להתחבר למאגר התיקים של ליגל ממחשב זה. בדוק שתוכנת ליגל מותקנת ופעילה.", Color.Black);
            AcceptButton = CancelButton = AddButton("סגור", () => Finish(DialogResult.OK));
        }
    }
}
