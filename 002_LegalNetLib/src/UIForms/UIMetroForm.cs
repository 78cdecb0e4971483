/*
 * Metro form base that exposes a public SaveDialogData field; its constructor adds nothing.
 */
using MetroFramework.Forms;
using LegalNetLib.Models;
using LegalNetLib.UIModels;

namespace LegalNetLib.UIForms
{
  public class UIMetroForm : MetroForm
  {
    public UIModels.SaveDialogData Datamodel; 
    public UIMetroForm()
    {

    }
  }
}
