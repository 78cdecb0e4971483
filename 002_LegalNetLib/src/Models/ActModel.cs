/*
 * Maps rows of the tblCaseAct table to act objects and writes them back. ActModel holds the plain
 * fields. ActBase adds persistence: it updates when ID is positive and inserts otherwise, using
 * GetSQLUpdateStatement or GetSQLInsertStatement, and it maps the attachment's extension to an
 * icon number. ActDocument defaults ActKindID to 1 with today's date and time, and its GetItems
 * reads acts of kinds 1, 2 and 57 joined with their case and kind name, filling IconId for each
 * row as it is yielded. ID is the shared state: DeleteFromDB resets it to 0, so the next
 * PersistToDB inserts again.
 */
using System;
using System.Collections.Generic;
using LegalNetLib.Data;
using LegalNetLib.Core;
using LegalNetLib.Shared;
using System.IO;
using System.Collections;
using System.Data;
using BaseCommandItem = NetSignRepository.BaseCommandItem;
using InsertCommand = NetSignRepository.InsertCommand;
using InsertItem = NetSignRepository.InsertItem;
using UpdateCommand = NetSignRepository.UpdateCommand;
using UpdateItem = NetSignRepository.UpdateItem;

namespace LegalNetLib.Models
{
    /// <summary>
    /// Plain data holder for one act plus the case fields shown with it; it has no database logic,
    /// so GetItems can yield its rows typed as ActModel.
    /// </summary>
    public class ActModel
    {
        public int ID { get; set; }
        public int ActKindID { get; set; }
        public string ActKindName { get; set; }
        public int IconId { get; set; }
        public string CaseNumber { get; set; }
        public string CaseCustomerName { get; set; }
        public string CaseSubject { get; set; }
        /// <summary>
        /// Read-only join of the three case fields: CaseNumber "123", CaseCustomerName "Client A"
        /// and CaseSubject "Lease" give "123 - Client A - Lease". A null part becomes an empty
        /// string between the dashes.
        /// </summary>
        public string CaseDescription { get { return string.Format("{0} - {1} - {2}",CaseNumber,CaseCustomerName,CaseSubject); } }
        public int CaseID { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        /// <summary>
        /// TimeStart and TimeEnd are free text; ActDocument fills TimeStart as "HH:mm", and both
        /// statement builders write them as plain text without parsing.
        /// </summary>
        public string TimeStart { get; set; }
        public string TimeEnd { get; set; }
        public string UserCreated { get; set; }
        public string ToName { get; set; }
        public string FromName { get; set; }
        public string Subject { get; set; }
        public string Attachment { get; set; }
    }

    /// <summary>
    /// PersistToDB, DeleteFromDB
    /// </summary>
    public class ActBase : ActModel
    {
        /// <summary>
        /// Every act starts stamped with the current user name, so the InputUser column is written
        /// on both insert and update unless UserCreated is cleared first.
        /// </summary>
        public ActBase()
        {
            this.UserCreated = RegData.CurrentUserName;
        }

        /// <summary>
        /// Picks the statement by ID: a positive ID updates the row whose ActID equals it, and
        /// anything else inserts. The value returned by ExecuteNonQuery is stored back into ID only
        /// when ID is exactly 0, so a negative ID still inserts but keeps its own value.
        /// </summary>
        public void PersistToDB(DataAccess db)
        {
            string sqlCmd = string.Empty;
            if (this.ID > 0)
            {
                sqlCmd = GetSQLUpdateStatement();
            }
            else
            {
                sqlCmd = GetSQLInsertStatement();
            }

            if (this.ID == 0)
            {
                Console.WriteLine(db.GetConnectionState());
                this.ID = db.ExecuteNonQuery(sqlCmd);
            }
            else
            {
                db.ExecuteNonQuery(sqlCmd);
            }
        }
        public void UpdateDocPath(DataAccess db)
        {
                // Rewrites only the DocPath column of this act's row, doubling each single quote
                // so the path stays inside the N'...' literal; for example O'Neil.doc becomes
                // O''Neil.doc. ID must already match a saved row, otherwise nothing is updated.
                db.ExecuteNonQuery(string.Format("UPDATE tblCaseAct SET DocPath=N'{0}' WHERE ActID={1}", this.Attachment.Replace("'","''"), this.ID));
        }
        public void DeleteFromDB(DataAccess db)
        {
             // ID is reset after the delete, so a later PersistToDB on the same object inserts a
             // new row instead of targeting the deleted one.
             db.ExecuteNonQuery(string.Format("DELETE FROM tblCaseAct WHERE ActID={0}", this.ID));
             this.ID = 0;
        }
        private string GetSQLInsertStatement()
        {
            // ActKindID and CaseID are always written. Every other column is added only when it
            // has a value, so unset fields are simply left out of the INSERT.
            InsertCommand cmd = new InsertCommand("tblCaseAct");
            cmd.Items.Add(new InsertItem("ActKindID", this.ActKindID.ToString(), BaseCommandItem.enmDataTypes.dtNumeric));
            cmd.Items.Add(new InsertItem("CaseID", this.CaseID.ToString(), BaseCommandItem.enmDataTypes.dtNumeric));

            if (!string.IsNullOrEmpty(this.Subject))
            {
                // Only the insert trims the subject; the update writes it as it is. Text columns
                // are typed dtUnicode when Settings.IsSQLDB() is true and dtText otherwise.
                cmd.Items.Add(new InsertItem("ActTeur", this.Subject.Trim(), Settings.IsSQLDB() ? BaseCommandItem.enmDataTypes.dtUnicode : BaseCommandItem.enmDataTypes.dtText));
            }
            if (!string.IsNullOrEmpty(this.Attachment))
            {
                cmd.Items.Add(new InsertItem("DocPath", this.Attachment, Settings.IsSQLDB() ? BaseCommandItem.enmDataTypes.dtUnicode : BaseCommandItem.enmDataTypes.dtText));
            }
            if (!string.IsNullOrEmpty(this.UserCreated))
            {
                cmd.Items.Add(new InsertItem("InputUser", this.UserCreated, Settings.IsSQLDB() ? BaseCommandItem.enmDataTypes.dtUnicode : BaseCommandItem.enmDataTypes.dtText));
            }
            if (!string.IsNullOrEmpty(this.FromName))
             {
                 cmd.Items.Add(new InsertItem("LSender", this.FromName, Settings.IsSQLDB() ? BaseCommandItem.enmDataTypes.dtUnicode : BaseCommandItem.enmDataTypes.dtText));
             }
            if (!string.IsNullOrEmpty(this.ToName))
             {
                 cmd.Items.Add(new InsertItem("LReciver", this.ToName, Settings.IsSQLDB() ? BaseCommandItem.enmDataTypes.dtUnicode : BaseCommandItem.enmDataTypes.dtText));
             }
            if (!string.IsNullOrEmpty(this.TimeStart))
            {
                cmd.Items.Add(new InsertItem("ActStartTime", this.TimeStart, BaseCommandItem.enmDataTypes.dtText));
            }
            if (!string.IsNullOrEmpty(this.TimeEnd))
            {
                cmd.Items.Add(new InsertItem("ActEndTime", this.TimeEnd, BaseCommandItem.enmDataTypes.dtText));
            }
            // Both DateTime.MinValue and 1 January 1900 count as no date. With ActDocument
            // defaults, DateCreated and DateStart are today and get written as eight-digit
            // yyyyMMdd strings, while DateEnd stays MinValue and ActDueDateEnd is left out.
            if (this.DateCreated != DateTime.MinValue && this.DateCreated != new DateTime(1900, 1, 1))
            {
                cmd.Items.Add(new InsertItem("ActDate", this.DateCreated.ToString("yyyyMMdd"), BaseCommandItem.enmDataTypes.dtDate));
            }
            if (this.DateStart != DateTime.MinValue && this.DateStart != new DateTime(1900, 1, 1))
            {
                cmd.Items.Add(new InsertItem("ActDueDate", this.DateStart.ToString("yyyyMMdd"), BaseCommandItem.enmDataTypes.dtDate));
            }
            if (this.DateEnd != DateTime.MinValue && this.DateEnd != new DateTime(1900, 1, 1))
            {
                cmd.Items.Add(new InsertItem("ActDueDateEnd", this.DateEnd.ToString("yyyyMMdd"), BaseCommandItem.enmDataTypes.dtDate));
            }
            return cmd.ToString();
        }
        private string GetSQLUpdateStatement()
        {

            // Limits the UPDATE to this act's row and mirrors the insert builder column by column.
            // A field that is empty here is not sent, so the row keeps its stored value rather
            // than being cleared.
            UpdateCommand cmd = new UpdateCommand("tblCaseAct");
            cmd.WhereStatement = string.Format("ActID = {0}", this.ID);
            cmd.Items.Add(new UpdateItem("ActKindID", this.ActKindID.ToString(), BaseCommandItem.enmDataTypes.dtNumeric));
            cmd.Items.Add(new UpdateItem("CaseID", this.CaseID.ToString(), BaseCommandItem.enmDataTypes.dtNumeric));

            if (!string.IsNullOrEmpty(this.Subject))
            {
                cmd.Items.Add(new UpdateItem("ActTeur", this.Subject, Settings.IsSQLDB() ? BaseCommandItem.enmDataTypes.dtUnicode : BaseCommandItem.enmDataTypes.dtText));
            }
            if (!string.IsNullOrEmpty(this.Attachment))
            {
                cmd.Items.Add(new UpdateItem("DocPath", this.Attachment, Settings.IsSQLDB()? BaseCommandItem.enmDataTypes.dtUnicode :BaseCommandItem.enmDataTypes.dtText));
            }
            if (!string.IsNullOrEmpty(this.UserCreated))
            {
                cmd.Items.Add(new UpdateItem("InputUser", this.UserCreated, Settings.IsSQLDB() ? BaseCommandItem.enmDataTypes.dtUnicode : BaseCommandItem.enmDataTypes.dtText));
            }
            if (!string.IsNullOrEmpty(this.FromName))
            {
                cmd.Items.Add(new UpdateItem("LSender", this.FromName, Settings.IsSQLDB() ? BaseCommandItem.enmDataTypes.dtUnicode : BaseCommandItem.enmDataTypes.dtText));
            }
            if (!string.IsNullOrEmpty(this.ToName))
            {
                cmd.Items.Add(new UpdateItem("LReciver", this.ToName, Settings.IsSQLDB() ? BaseCommandItem.enmDataTypes.dtUnicode : BaseCommandItem.enmDataTypes.dtText));
            }
            if (!string.IsNullOrEmpty(this.TimeStart))
            {
                cmd.Items.Add(new UpdateItem("ActStartTime", this.TimeStart, BaseCommandItem.enmDataTypes.dtText));
            }
            if (!string.IsNullOrEmpty(this.TimeEnd))
            {
                cmd.Items.Add(new UpdateItem("ActEndTime", this.TimeEnd, BaseCommandItem.enmDataTypes.dtText));
            }
            if (this.DateCreated != DateTime.MinValue && this.DateCreated != new DateTime(1900, 1, 1))
            {
                cmd.Items.Add(new UpdateItem("ActDate", this.DateCreated.ToString("yyyyMMdd"), BaseCommandItem.enmDataTypes.dtDate));
            }
            if (this.DateStart != DateTime.MinValue && this.DateStart != new DateTime(1900, 1, 1))
            {
                cmd.Items.Add(new UpdateItem("ActDueDate", this.DateStart.ToString("yyyyMMdd"), BaseCommandItem.enmDataTypes.dtDate));
            }
            if (this.DateEnd != DateTime.MinValue && this.DateEnd != new DateTime(1900, 1, 1))
            {
                cmd.Items.Add(new UpdateItem("ActDueDateEnd", this.DateEnd.ToString("yyyyMMdd"), BaseCommandItem.enmDataTypes.dtDate));
            }

            return cmd.ToString();
        }
        /// <summary>
        /// Keys are lower-case extensions with a leading dot, and several share one icon number;
        /// for example .jpg and .png both give 8. Lookups are case-sensitive, so the extension must
        /// be lower-cased first, as GetImageIconId does.
        /// </summary>
        private static Dictionary<string, int> ImageIconIdAndExt = new Dictionary<string, int>()
            {
                {".html",1},
                {".htm",1},
                {".mht",1},
                {".xls",2},
                {".xlsx",2},
                {".mp3",3},
                {".wav",3},
                {".ogg",3},
                {".avi",4},
                {".divx",4},
                {".xvid",4},
                {".mpeg",4},
                {".mpg",4},
                {".wmv",4},
                {".dwg",5},
                {".msg",6},
                {".eml",6},
                {".pdf",7},
                {".pdfa",7},
                {".tiff",8},
                {".tif",8},
                {".bmp",8},
                {".gif",8},
                {".png",8},
                {".jpg",8},
                {".jpeg",8},
                {".ppt",9},
                {".pptx",9},
                {".pps",9},
                {".ppsx",9},
                {".doc",10},
                {".docx",10}
            };
        /// <summary>
        /// Act kind 51 returns 11 before the attachment is checked. Otherwise the attachment's
        /// extension is lower-cased and looked up, so "Report.PDF" gives ".pdf" and then 7. A name
        /// with no extension yields an empty string, which is not a key, so the result is 0. Any
        /// exception, such as from characters Path.GetExtension rejects, also gives 0.
        /// </summary>
        public int GetImageIconId()
        {
            try
            {
                if (this.ActKindID == 51)
                {
                    return 11;
                }
                string Ext = Path.GetExtension(Helper.nzStr(this.Attachment)).ToLower();
                if (ImageIconIdAndExt.ContainsKey(Ext))
                {
                    return ImageIconIdAndExt[Ext];
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

    }
    public class ActDocument : ActBase
    {
        /// <summary>
        /// Defaults for a new document act: kind 1, created and started today, with the start time
        /// set to the current hour and minute, for example 09:05.
        /// </summary>
        public ActDocument() : base()
        {
            this.ActKindID = 1;
            this.DateCreated = DateTime.Today;
            this.DateStart = DateTime.Today;
            this.TimeStart = DateTime.Now.ToString("HH:mm");
        }

        /// <summary>
        /// Passes an empty filter, so only the case filter applies.
        /// </summary>
        public IEnumerable<ActModel> GetItems (int caseID) {
            return GetItems(caseID, string.Empty);
        }
        /// <summary>
        /// Builds the WHERE tail from two optional parts. A caseID of -1 or lower drops the case
        /// filter and returns acts from all cases. extraFilter is inserted verbatim inside AND (
        /// ... ), so it must be a valid condition over the joined tables.
        /// </summary>
        public IEnumerable<ActModel> GetItems(int caseID, string extraFilter)
        {
            string strExtraFilter = string.Empty;
            string strCaseFilter = string.Empty;
            if (!string.IsNullOrEmpty(extraFilter))
            {
                strExtraFilter = "AND (" + extraFilter + ")";
            }
            if (caseID > -1)
            {
                strCaseFilter = " AND tblCaseAct.CaseID=" + caseID;
            }

            // Because the method is an iterator, nothing runs until the result is enumerated. The
            // connection stays open until enumeration finishes or the enumerator is disposed.
            using (DataAccess db = new DataAccess())
            {
                // Rows come newest ActDate first, and ActID descending breaks ties on the same
                // date. The inner joins drop any act whose case row or kind row is missing.
                string SqlStat = string.Format(@"SELECT ActID,tblCaseAct.CaseID,tblCaseAct.ActKindID,tblBankActKind.ActKindTeur, 
                                                          ActTeur,DocPath,LSender,ActDate,CaseNum,CaseCustName,CaseSubject
                                                          FROM  
                                                          (tblCase INNER JOIN tblCaseAct ON tblCase.CaseID = tblCaseAct.CaseID) INNER JOIN tblBankActKind ON tblCaseAct.ActKindID = tblBankActKind.ActKindID
                                                          WHERE tblCaseAct.ActKindId IN(1,2,57) {0} {1}
                                                          ORDER BY ActDate DESC,ActID DESC", 
                                                                  strCaseFilter, 
                                                                  strExtraFilter);
                IDataReader r = db.ExecuteReader(SqlStat);
                while (r.Read())
                {
                    // Each row starts as a fresh ActDocument, and the columns read overwrite its
                    // defaults. TimeStart, DateStart and UserCreated are not selected, so they
                    // keep the constructor's values, and those values would be written if the item
                    // were persisted.
                    ActDocument item = new ActDocument();
                    item.ID = Helper.nzInt(r["ActID"]);
                    item.CaseID = Helper.nzInt(r["CaseID"]);
                    item.Subject = Helper.nzStr(r["ActTeur"]);
                    item.ActKindID = Helper.nzInt(r["ActKindID"]);
                    item.ActKindName = Helper.nzStr(r["ActKindTeur"]);
                    item.Attachment = Helper.nzStr(r["DocPath"]);
                    item.FromName = Helper.nzStr(r["LSender"]);
                    item.DateCreated = Helper.FromSqliteDateTime(r["ActDate"]);
                    item.CaseNumber = Helper.nzStr(r["CaseNum"]);
                    item.CaseSubject = Helper.nzStr(r["CaseSubject"]);
                    item.CaseCustomerName = Helper.nzStr(r["CaseCustName"]);
                    // IconId is computed only after ActKindID and Attachment are set, because
                    // GetImageIconId reads both.
                    item.IconId = item.GetImageIconId();
                    yield return item;
                }
            }
        }
    }
}
