/*
 * Runs the open and save dialogs for documents and hands back what the user chose. The open
 * methods show frmOpenDoc, optionally limited to given extensions, and return one document or the
 * selected list, or null on cancel. The save methods pick frmSaveDocWithList or frmSaveDoc by a
 * setting; SaveAsDocXInLegalDB also inserts a document row, builds its file path from the new ID
 * and stores that path. Result keeps the outcome of the last dialog shown by
 * OpenDiaolgDocXInWordApp or either save method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LegalNetLib.Core;
using LegalNetLib.Data;
using LegalNetLib.Helpers;
using LegalNetLib.Models;
using LegalNetLib.UIForms;

namespace LegalNetLib.WorkFlow
{
    public class DocWorkFlow
    {
        public DialogResult Result { get; set; }
        public void TEST() {            
        }
        public ActDocument OpenDiaolgXlsInExcelApp()
        {            
            try
            {
                // The wait cursor covers building the form; the catch puts the arrow back before
                // rethrowing.
                Cursor.Current = Cursors.WaitCursor;                
                using (frmOpenDoc frm = new frmOpenDoc(new string[]{".xls",".xlsx"}))
                {               
                    // Result is not updated here, unlike in OpenDiaolgDocXInWordApp.
                    if (frm.ShowDialog() == DialogResult.Cancel) return null;
                    return frm.Datamodel.Document;
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Arrow;
                throw ex;
            }            
        }
        public ActDocument OpenDiaolgDocXInWordApp()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (frmOpenDoc frm = new frmOpenDoc(new string[]{ ".doc", ".docx" }))
                {
                    Result = frm.ShowDialog();
                    if (Result == DialogResult.Cancel) return null;
                    return frm.Datamodel.Document;
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Arrow;
                throw ex;
            }
        }
        /// <summary>
        /// שומר קובץ חדש בדטהבייס של ליגל
        /// </summary>
        /// <returns>מחזיר את המסלול לקובץ</returns>
        public string SaveAsDocXInLegalDB(string defaultfilePath = "מסמך")
        {
            // The default name is derived from the given path through
            // GetFileNameWithoutExtAndActID before it is offered in the dialog.
            string defaultfilename = LegalNetLib.Core.Events.GetFileNameWithoutExtAndActID(defaultfilePath);
            
            UIForms.UIMetroForm frm = null;
            if (Settings.UseSaveWithListDialog())
                frm = new UIForms.frmSaveDocWithList(defaultfilename);
            else
                frm = new UIForms.frmSaveDoc(defaultfilename);
            
            // On cancel the form is disposed and an empty string returned, so callers test for
            // empty rather than null.
            Result = frm.ShowDialog();
            if (Result == System.Windows.Forms.DialogResult.Cancel)
            {
                 frm.Dispose();
                 frm = null;
                 return string.Empty;
            }
            
            // The dialog data is read before Dispose, since the form is no longer used after that.
            LegalNetLib.UIModels.SaveDialogData data = frm.Datamodel;            
            frm.Dispose(); frm = null;

            using (DataAccess da = new DataAccess())
            {
                var doc = new ActDocument
                {
                    CaseID = data.Matter.ID,
                    Subject = data.FileName,
                    FromName = RegData.CurrentUserName
                };
                // The row is inserted first because the file name below needs the ID the database
                // assigns; an ID of 0 after saving is treated as failure.
                doc.PersistToDB(da);
                
                if (doc.ID == 0) throw new NullReferenceException("שמירת שורה בליגל נכשלה. לא נוצר קוד שורה ACTID");
                 
                // ייצור מסלול לקובץ חד משמעי
                EventsFileHelper helper = new Helpers.EventsFileHelper();
                doc.Attachment = helper.GetDocFileName(doc.ID, data.FileName, data.FileName, ".docx");
                if (string.IsNullOrEmpty(doc.Attachment))
                {
                    // The row just inserted is removed so no document without a file path is left
                    // behind.
                    doc.DeleteFromDB(da);
                    throw new NullReferenceException("שמירת שורה בליגל נכשלה. ליגל לא הצליח לייצר שם מטרה למסמך המיועד");
                }

                // עדכון מסלול הקובץ בדטבייס
                
                doc.UpdateDocPath(da);
                return doc.Attachment;
            }
        }
        public LegalNetLib.UIModels.SaveDialogData SaveAsDialog(string defaultFileName = "")
        {
            UIForms.UIMetroForm frm = null;
            if (Settings.UseSaveWithListDialog())
                frm = new UIForms.frmSaveDocWithList(defaultFileName);
            else
                frm = new UIForms.frmSaveDoc(defaultFileName);

            // Same dialog choice as SaveAsDocXInLegalDB, but nothing is written to the database;
            // null means the user cancelled.
            Result = frm.ShowDialog();
            if (Result == System.Windows.Forms.DialogResult.Cancel)
            {
                frm.Dispose();
                frm = null;
                return null;
            }

            LegalNetLib.UIModels.SaveDialogData data = frm.Datamodel;
            frm.Dispose(); frm = null;
            return data;
        }
        public List<ActDocument> OpenDiaolgFiles()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // No extension filter is given here, so every document is offered, and all
                // selected documents are returned.
                using (frmOpenDoc frm = new frmOpenDoc())
                {
                    if (frm.ShowDialog() == DialogResult.Cancel) return null;
                    return frm.Datamodel.SelectedDocuments;
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Arrow;
                throw ex;
            }
        }
    }
}
