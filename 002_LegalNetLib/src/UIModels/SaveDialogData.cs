/*
 * Plain data carriers for the save dialog. SaveDialogData holds the chosen file name and matter.
 * ViewMatterTreeItem describes one tree node, and its Key tells which kind of node it is.
 */
namespace LegalNetLib.UIModels
{
    public class SaveDialogData
    {
        public string FileName { get; set; }
        public ViewMatterTreeItem Matter { get; set; }
    }

    public class ViewMatterTreeItem
    {
        public enum EnumKey
        {
            NEWLY,
            RECENT,
            FAVORITES,
            ROOT,
            ROOTSEARCH,
            MATTER,
            FOLDER,
            RESULT
        }

        public EnumKey Key { get; set; }

        /// <summary>
        /// The save dialog treats an ID of 0 as no matter selected.
        /// </summary>
        public int ID { get; set; }
        public int CaseTypeID { get; set; }
        public string CaseTypeName { get; set; }
        public string Text { get; set; }
        public string Subject { get; set; }
        public string CaseNum { get; set; }
        public string ClientName { get; set; }
        public string HozNum { get; set; }
        public string TzNum { get; set; }
        public string SideBName { get; set; }
    }
}
