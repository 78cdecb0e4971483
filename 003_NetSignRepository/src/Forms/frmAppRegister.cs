using System.Drawing;
using System.Windows.Forms;
using NetSignRepository.Model;

namespace NetSignRepository.Forms
{
    /// <summary>
    /// Registration of this computer: e-mail and activation number, with the last error shown.
    /// </summary>
    public class frmAppRegister : frmBase
    {
        private readonly Label error;
        private readonly TextBox email, activationNumber;

        public frmAppRegister()
        {
            Text = "רישום הסרגל";
            AddLine("הקלד את קוד הרישום שקיבלת", Color.Black);
            email = AddField("דואר אלקטרוני", "");
            activationNumber = AddField("קוד רישום", "");
            error = AddLine("", Color.Red);
            AcceptButton = AddButton("אישור", () => Finish(DialogResult.OK));
            CancelButton = AddButton("ביטול", () => Finish(DialogResult.Cancel));
        }

        /// <summary>
        /// Returns the registration with the typed fields, or null when the user cancels.
        /// </summary>
        public AppRegister ShowRegisterApp(AppRegister appRegister, string lastError)
        {
            email.Text = appRegister.Email;
            activationNumber.Text = appRegister.ActivationNumber;
            error.Text = lastError;
            if (ShowDialog() != DialogResult.OK)
                return null;

            appRegister.Email = email.Text.Trim();
            appRegister.ActivationNumber = activationNumber.Text.Trim();
            return appRegister;
        }
    }
}
