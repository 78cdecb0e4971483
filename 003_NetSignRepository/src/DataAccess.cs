/*
 * Wraps one SQLite connection to nsRep.db under Helper.CommonPath, creating the file and its three
 * tables on first open. RegDB holds key/value settings, LogDB holds events and EntityDB holds
 * serialized objects. Each instance opens its connection in the constructor and closes it in
 * Dispose, so callers such as LocalRepository use one instance per operation inside a using block.
 * The remaining classes build INSERT and UPDATE statement text from field/value items, quoting and
 * formatting each value by its declared data type, and convert either command into the other with
 * the same items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NetSignRepository.Shared;

namespace NetSignRepository
{
    public class DataAccess : IDisposable
    {
        /// <summary>
        /// Opened by the constructor through OpenConnection. Every Execute method dereferences it,
        /// so none may run after Dispose has set it to null.
        /// </summary>
        private SQLiteConnection SQLconnect;
        public DataAccess()
        {
            // File existence is checked before opening because opening a SQLite connection creates
            // an empty file. Only a file that was absent gets CreateTables here. Any failure is
            // logged and rethrown to the caller.
            var dbFileName = GetDbFileName();
            try
            {
                if (!File.Exists(dbFileName))
                {
                    FileIO.CreateDirecotrySafe(Path.GetDirectoryName(dbFileName));
                    OpenConnection(dbFileName);
                    CreateTables();
                }
                else
                {
                    OpenConnection(dbFileName);
                }
            }
            catch (Exception ex)
            {
                Helper.ErrLog(ex);
                throw;
            }
        }

        /// <summary>
        /// Creates each table only if it is absent, so AssertDBTables can call this repeatedly.
        /// Creating RegDB also stores a new GUID as LicClientID.
        /// </summary>
        public void CreateTables()
        {
            StringBuilder sb = null;
            if (!ExistTable("RegDB"))
            {
                sb = new StringBuilder();
                sb.AppendLine("CREATE TABLE RegDB(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                sb.AppendLine("Name TEXT, Value TEXT");
                sb.AppendLine(")");

                ExecuteNonQuery(sb.ToString());
                sb = null;
                // SetValue opens a second DataAccess on the same file while this connection is
                // open. The file exists by now, so that instance skips CreateTables, and RegDB has
                // just been created for it to write into.
                LocalRepository.SetValue(LocalRepository.RepositoryKey.LicClientID, Guid.NewGuid().ToString());
            }

            if (!ExistTable("LogDB"))
            {
                sb = new StringBuilder();
                sb.AppendLine("CREATE TABLE LogDB(id INTEGER PRIMARY KEY AUTOINCREMENT,");
                sb.AppendLine("DateCreated DATETIME, Title TEXT, Name TEXT, ValueText TEXT, ValueInt INTEGER");
                sb.AppendLine(")");

                ExecuteNonQuery(sb.ToString());
                sb = null;
            }
            if (!ExistTable("EntityDB"))
            {
                sb = new StringBuilder();
                sb.AppendLine("CREATE TABLE EntityDB(KeyIndex TEXT PRIMARY KEY,");
                sb.AppendLine("DateCreated DATETIME, DateChanged DATETIME, EntityType TEXT, Entity TEXT, StatusID INTEGER");
                sb.AppendLine(")");

                ExecuteNonQuery(sb.ToString());
                sb = null;
            }
        }
        private bool ExistTable(string tblName)
        {
            try
            {
                // Counts sqlite_master entries of type table with this name, matched
                // case-insensitively. Any error is read as "table missing".
                string SQL = string.Format("SELECT COUNT(*) FROM sqlite_master WHERE type='table' and name = '{0}' COLLATE NOCASE", tblName);
                // ExecuteScalar returns "" for no row, and nzInt turns that into 0.
                return Helper.nzInt(ExecuteScalar(SQL)) != 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// An empty argument falls back to GetDbFileName. The opened connection is both returned
        /// and kept in SQLconnect for the Execute methods.
        /// </summary>
        public SQLiteConnection OpenConnection(string DbFilePath = "")
        {
            SQLconnect = new SQLiteConnection();
            if (DbFilePath.Length == 0)
            {
                string Path = GetDbFileName();
                SQLconnect.ConnectionString = "Data Source=" + Path + ";";
            }
            else
            {
                SQLconnect.ConnectionString = "Data Source=" + DbFilePath + ";";
            }
            SQLconnect.Open();
            return SQLconnect;
        }
        /// <summary>
        /// Sets the field to null after disposing, so Dispose or a second call does nothing
        /// further.
        /// </summary>
        public void CloseConnection()
        {
            if (SQLconnect != null)
            {
                SQLconnect.Close();
                SQLconnect.Dispose();
                SQLconnect = null;
            }
        }

        public string GetDbFileName()
        {
            string path = Path.Combine(Helper.CommonPath, "nsRep.db");
            return path;
        }

        /// <summary>
        /// The reader stays tied to SQLconnect, so the caller must finish reading before this
        /// DataAccess is disposed.
        /// </summary>
        public SQLiteDataReader ExecuteReader(string SQL)
        {
            SQLiteCommand executeProc = SQLconnect.CreateCommand();
            executeProc.CommandText = SQL;

            var readerData = executeProc.ExecuteReader(CommandBehavior.Default);
            executeProc.Dispose();
            return readerData;
        }
        public void ExecuteNonQuery(string SQL)
        {
            SQLiteCommand executeProc = SQLconnect.CreateCommand();
            executeProc.CommandText = SQL;

            executeProc.ExecuteNonQuery();
            executeProc.Dispose();
        }
        /// <summary>
        /// Returns the first column of the first row as text, or "" when there is no row. DBNull
        /// also converts to "".
        /// </summary>
        public string ExecuteScalar(string SQL)
        {
            SQLiteCommand executeProc = SQLconnect.CreateCommand();
            executeProc.CommandText = SQL;

            object rData = executeProc.ExecuteScalar();
            string strVal = "";
            if (rData != null)
            {
                strVal = rData.ToString();
            }

            executeProc.Dispose();
            return strVal;
        }

        /// <summary>
        /// Returns only the first table the adapter fills.
        /// </summary>
        public DataTable ExecuteDataTable(string sql)
        {
            SQLiteCommand executeProc = SQLconnect.CreateCommand();
            executeProc.CommandText = sql;

            SQLiteDataAdapter sda = new SQLiteDataAdapter(executeProc);
            DataSet ds = new DataSet();

            sda.Fill(ds);
            executeProc.Dispose();

            return ds.Tables[0];
        }


        public void Dispose()
        {
            CloseConnection();
        }
    }
    /// <summary>
    /// An UPDATE built from a table name, optional WHERE text and field/value items; ToString
    /// renders it.
    /// </summary>
    public class UpdateCommand
    {
        public string TableName = "";
        public string WhereStatement = "";
        public List<UpdateItem> Items;
        public UpdateCommand(string _TableName)
        {
            Items = new List<UpdateItem>();
            TableName = _TableName;
        }

        /// <summary>
        /// Copies the table name, WHERE text and every item into a new InsertCommand, though
        /// InsertCommand.ToString does not use the WHERE text.
        /// </summary>
        public InsertCommand ConvertToInsert()
        {
            var iCommand = new InsertCommand(TableName);
            iCommand.WhereStatement = WhereStatement;
            foreach (var item in Items)
            {
                InsertItem iItem = new InsertItem();
                iItem.DataType = item.DataType;
                iItem.Field = item.Field;
                iItem.Value = item.Value;
                iCommand.Items.Add(iItem);
            }
            return iCommand;
        }
        /// <summary>
        /// For example, table T, text item Name "O'Neil", numeric item Age "5" and WHERE "id=1"
        /// give "UPDATE T SET Name='O''Neil',Age=5", then a line break, then "WHERE id=1".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            ArrayList ChangeList = new ArrayList();
            //## build update SQL string
            sb.AppendFormat("UPDATE {0}", TableName);
            foreach (var item in Items)
            {
                // GetFieldPartForSQL returns "" for a date item whose value does not parse, so
                // that item is left out of the SET list entirely.
                if (item.GetFieldPartForSQL().Length > 0)
                {
                    ChangeList.Add(item.GetFieldPartForSQL() + "=" + item.GetValuePartForSQL());
                }
            }

            sb.Append(" ");
            sb.AppendFormat("SET {0}", string.Join(",", ChangeList.ToArray()));
            if (WhereStatement.Length > 0)
            {
                sb.AppendLine("");
                sb.AppendFormat("WHERE {0}", WhereStatement);
            }
            string strVal = sb.ToString();
            sb = null;
            return strVal;
        }
    }
    /// <summary>
    /// An INSERT built from a table name and field/value items; ToString renders it, ignoring
    /// WhereStatement.
    /// </summary>
    public class InsertCommand
    {
        public string TableName = "";
        public string WhereStatement = "";
        public List<InsertItem> Items;
        public InsertCommand(string _TableName)
        {
            Items = new List<InsertItem>();
            TableName = _TableName;
        }

        /// <summary>
        /// Copies the table name, WHERE text and every item into a new UpdateCommand.
        /// </summary>
        public UpdateCommand ConvertToUpdate()
        {
            var uCommand = new UpdateCommand(TableName);
            uCommand.WhereStatement = WhereStatement;
            foreach (var item in Items)
            {
                UpdateItem uItem = new UpdateItem(item.Field, item.Value, item.DataType);
                uCommand.Items.Add(uItem);
            }
            return uCommand;
        }

        /// <summary>
        /// For example, table T with text item Name "a" and numeric item Age "5" gives "INSERT INTO
        /// T(Name,Age)", a line break, then "VALUES('a',5)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            ArrayList ValueList = new ArrayList();
            ArrayList FieldsList = new ArrayList();

            //## build insert SQL string
            sb.AppendFormat("INSERT INTO {0}", TableName);
            foreach (var item in Items)
            {
                string f = item.GetFieldPartForSQL();
                if (f.Length > 0)
                {
                    // Field and value are added in the same step, so the two lists stay aligned
                    // position by position.
                    FieldsList.Add(f);
                    ValueList.Add(item.GetValuePartForSQL());
                }
            }

            sb.AppendFormat("({0})", string.Join(",", FieldsList.ToArray()));
            sb.AppendLine("");
            sb.AppendFormat("VALUES({0})", string.Join(",", ValueList.ToArray()));
            string strVal = sb.ToString();
            sb = null;
            return strVal;
        }
    }
    public class InsertItem : BaseCommandItem
    {
        public InsertItem()
        {
        }
        public InsertItem(string mField, string mValue, enmDataTypes mDatatype)
        {
            this.Field = mField;
            this.Value = mValue;
            this.DataType = mDatatype;
        }
    }
    public class UpdateItem : BaseCommandItem
    {
        public UpdateItem(string mField, string mValue, enmDataTypes mDatatype)
        {
            this.Field = mField;
            this.Value = mValue;
            this.DataType = mDatatype;
        }
    }

    /// <summary>
    /// One column assignment. DataType decides the quoting in GetValuePartForSQL and, for date
    /// types, whether the item is kept at all.
    /// </summary>
    public class BaseCommandItem
    {
        public enum enmDataTypes
        {
            dtText,
            dtNumeric,
            dtDate,
            dtDateTime,
            dtUnicode,
        }

        public string Field;
        public string Value;
        public enmDataTypes DataType;
        public BaseCommandItem()
        {
        }
        public BaseCommandItem(string mField, string mValue, enmDataTypes mDatatype)
        {
            this.Field = mField;
            this.Value = mValue;
            this.DataType = mDatatype;
        }

        /// <summary>
        /// Returns the field name for numeric and text types. Date types return it only when
        /// TryParseDate accepts Value, otherwise "", which tells both commands to skip the item.
        /// </summary>
        public string GetFieldPartForSQL()
        {
            switch (DataType)
            {
                case enmDataTypes.dtNumeric:
                    return Field;
                case enmDataTypes.dtText:
                case enmDataTypes.dtUnicode:
                    return Field;
                case enmDataTypes.dtDate:
                case enmDataTypes.dtDateTime:
                    System.DateTime dtDate = new System.DateTime();
                    if (TryParseDate(Value, out dtDate))
                    {
                        return Field;
                    }
                    break;
                default:
                    break;
            }

            return "";
        }
        /// <summary>
        /// Numeric values are inserted as they are. Text is single-quoted with inner quotes
        /// doubled, and Unicode adds an N prefix. Dates are rewritten as yyyyMMdd, with the time
        /// added for dtDateTime, and an unparsable date gives "".
        /// </summary>
        public string GetValuePartForSQL()
        {
            switch (DataType)
            {
                case enmDataTypes.dtNumeric:
                    return Value;
                case enmDataTypes.dtText:
                    return "'" + Value.Replace("'", "''") + "'";
                case enmDataTypes.dtUnicode:
                    return "N'" + Value.Replace("'", "''") + "'";
                case enmDataTypes.dtDate:
                    System.DateTime dtDate = new System.DateTime();
                    if (TryParseDate(Value, out dtDate))
                    {
                        return "'" + dtDate.ToString("yyyyMMdd") + "'";
                    }
                    break;
                case enmDataTypes.dtDateTime:
                    System.DateTime oDate;
                    if (TryParseDate(Value, out oDate))
                    {
                        return "'" + oDate.ToString("yyyyMMdd HH:mm:ss") + "'";
                    }
                    break;
                default:
                    break;
            }

            return "";
        }

        /// <summary>
        /// Takes the current culture's dates and "yyyyMMdd", the form ActModel passes.
        /// </summary>
        private static bool TryParseDate(string value, out System.DateTime date)
        {
            // The current culture is tried first, so an eight-digit string reaches the exact
            // yyyyMMdd parse only when the general parse rejects it.
            return System.DateTime.TryParse(value, out date)
                || System.DateTime.TryParseExact(value, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date);
        }
    }
}
