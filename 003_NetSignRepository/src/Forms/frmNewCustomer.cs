using System.Drawing;
using System.Windows.Forms;
using NetSignRepository.Model;

namespace NetSignRepository.Forms
{
    /// <summary>
    /// Registration of a new user: e-mail, name, phone and lawyer id, with the last error shown.
    /// </summary>
    public class frmNewCustomer : frmBase
    {
        private readonly Label error;
        private readonly TextBox email, name, phone, lawyerID;

        public frmNewCustomer()
        {
            Text = "רישום משתמש חדש";
            AddLine("הרשמה לשימוש בסרגל נטסיין", Color.Black);
            email = AddField("דואר אלקטרוני", "");
            name = AddField("שם", "");
            phone = AddField("טלפון", "");
            lawyerID = AddField("מספר עורך דין", "");
            error = AddLine("", Color.Red);
            AcceptButton = AddButton("אישור", () => Finish(DialogResult.OK));
            CancelButton = AddButton("ביטול", () => Finish(DialogResult.Cancel));
        }

        /// <summary>
        /// Returns the customer with the typed fields, or null when the user cancels.
        /// </summary>
        public NewCustomer ShowNewCustomer(NewCustomer customer, string lastError)
        {
            email.Text = customer.Email;
            name.Text = customer.Name;
            phone.Text = customer.Phone;
            lawyerID.Text = customer.LawyerID;
            error.Text = lastError;
            if (ShowDialog() != DialogResult.OK)
                return null;

            customer.Email = email.Text.Trim();
            customer.Name = name.Text.Trim();
            customer.Phone = phone.Text.Trim();
            customer.LawyerID = lawyerID.Text.Trim();
            return customer;
        }
    }
}
