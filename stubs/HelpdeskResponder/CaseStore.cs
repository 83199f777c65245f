// Stand-in for the desktop helpdesk program that answers the helpdesk web portals (001_My, 021_part):
// its case store. Cases, time entries and e-mails live in one SQLite file (Mono.Data.Sqlite). Table
// tblCases has the columns that 003_HelpdeskOLAPStatistics reads from "Select * FROM tblCases": the
// named ones, AssetName, Type, AssetField3-5 at positions 16-20 and CustomField1-4 at 24-27. The ticket
// number that the portals show is ID; CaseNumber holds 1 on every row, because the statistics sum it
// as the count of cases and divide the time spent by it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Mono.Data.Sqlite;

namespace HelpdeskResponder
{
    public class CaseStore
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        const string Schema = @"
CREATE TABLE IF NOT EXISTS tblCases (
  ID INTEGER PRIMARY KEY AUTOINCREMENT, CaseNumber INTEGER DEFAULT 1,
  Subject TEXT, ProblemCategory TEXT, ProblemType TEXT, Status TEXT, Importance INTEGER DEFAULT 1, strImportance TEXT DEFAULT 'Normal',
  CallerName TEXT, CallerEmail TEXT, CallerDepartment TEXT, CallerCompany TEXT, Technicians TEXT, Author TEXT, Origin TEXT, CaseType TEXT,
  AssetName TEXT, Type TEXT, AssetField3 TEXT, AssetField4 TEXT, AssetField5 TEXT,
  ServiceLevel TEXT, DateCreated DATETIME, DateClosed DATETIME,
  CustomField1 TEXT, CustomField2 TEXT, CustomField3 TEXT, CustomField4 TEXT,
  DueDate DATETIME, DateReceived DATETIME, TimeSpent REAL DEFAULT 0, Rate REAL DEFAULT 0,
  OpenDuration REAL DEFAULT 0, OpenDurationHr REAL DEFAULT 0, ResolutionDuration REAL DEFAULT 0, ResolutionDurationHr REAL DEFAULT 0,
  ElapsedDuration REAL DEFAULT 0, ElapsedDurationHr REAL DEFAULT 0, ResponseDuration REAL DEFAULT 0, ResponseDurationHr REAL DEFAULT 0,
  EntryID TEXT UNIQUE, CallerAddress TEXT, CallerPhone TEXT, CallerMobile TEXT, AssetComment TEXT,
  Description TEXT, Notes TEXT DEFAULT '', Attachments TEXT DEFAULT '', LastModified DATETIME);
CREATE TABLE IF NOT EXISTS tblTimeSpent (ID INTEGER PRIMARY KEY AUTOINCREMENT, CaseID INTEGER, Technician TEXT,
  DateWorked DATETIME, Minutes REAL, Description TEXT);
CREATE TABLE IF NOT EXISTS tblEmails (ID INTEGER PRIMARY KEY AUTOINCREMENT, EntryID TEXT UNIQUE, CaseID INTEGER,
  FromAddress TEXT, ToAddress TEXT, CC TEXT, Subject TEXT, Description TEXT, Importance INTEGER, ReceivedDate DATETIME, Attachments TEXT);";

        // Minutes between two stored dates; julianday counts days.
        const string Minutes = "IFNULL((julianday({1}) - julianday({0})) * 1440, 0)";

        readonly SqliteConnection conn;

        public CaseStore(string file)
        {
            conn = new SqliteConnection("Data Source=" + file);
            conn.Open();
            Exec(Schema);
        }

        public static string Now()
        {
            return DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        SqliteCommand Command(string sql, object[] nameValues)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>Runs SQL whose values are the given "@name", value pairs.</summary>
        public int Exec(string sql, params object[] nameValues)
        {
            using (SqliteCommand cmd = Command(sql, nameValues))
                return cmd.ExecuteNonQuery();
        }

        public DataTable Query(string sql, params object[] nameValues)
        {
            DataTable t = new DataTable();
            using (SqliteCommand cmd = Command(sql, nameValues))
            using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
                da.Fill(t);
            return t;
        }

        /// <summary>Inserts a case with the given column values and returns its ticket number.</summary>
        public long InsertCase(IDictionary<string, object> columns)
        {
            List<object> values = new List<object>();
            string names = "", marks = "";
            foreach (KeyValuePair<string, object> c in columns)
            {
                names += (names == "" ? "" : ", ") + c.Key;
                marks += (marks == "" ? "" : ", ") + "@" + c.Key;
                values.Add("@" + c.Key);
                values.Add(c.Value);
            }
            Exec("INSERT INTO tblCases (" + names + ") VALUES (" + marks + ")", values.ToArray());
            return (long)Query("SELECT last_insert_rowid()").Rows[0][0];
        }

        /// <summary>Sets the given columns of the case with this entry id; returns false when there is none.</summary>
        public bool UpdateCase(string entryId, IDictionary<string, object> columns)
        {
            List<object> values = new List<object> { "@EntryID", entryId };
            string sets = "";
            foreach (KeyValuePair<string, object> c in columns)
            {
                sets += (sets == "" ? "" : ", ") + c.Key + " = @" + c.Key;
                values.Add("@" + c.Key);
                values.Add(c.Value);
            }
            return Exec("UPDATE tblCases SET " + sets + " WHERE EntryID = @EntryID", values.ToArray()) > 0;
        }

        public DataRow CaseByEntryId(string entryId)
        {
            return One(Query(CaseSelect + "WHERE c.EntryID = @e", "@e", entryId));
        }

        public DataRow CaseById(string id, string callerEmail)
        {
            return One(Query(CaseSelect + "WHERE c.ID = @id AND c.CallerEmail = @e COLLATE NOCASE", "@id", id, "@e", callerEmail));
        }

        const string CaseSelect = "SELECT c.*, (SELECT MAX(DateWorked) FROM tblTimeSpent t WHERE t.CaseID = c.ID) AS LastWorkedOn FROM tblCases c ";

        static DataRow One(DataTable t)
        {
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }

        /// <summary>Cases for a list reply: where is one of the fixed conditions below, value its parameter.</summary>
        public DataTable Cases(string where, object value)
        {
            return Query("SELECT ID, EntryID, Subject, DateCreated, CaseType, Status FROM tblCases WHERE " + where + " ORDER BY ID", "@v", value);
        }

        public const string ByCaller = "CallerEmail = @v COLLATE NOCASE";
        public const string ByTechnician = "'/' || Technicians || '/' LIKE '%/' || @v || '/%'";
        public const string ByNumber = "ID = @v";
        public const string ByKeyword = "(Subject LIKE '%' || @v || '%' OR Description LIKE '%' || @v || '%' OR Notes LIKE '%' || @v || '%')";
        public const string ByAsset = "AssetName = @v AND AssetName <> ''";

        public void DeleteCase(long id)
        {
            Exec("DELETE FROM tblTimeSpent WHERE CaseID = @id; DELETE FROM tblEmails WHERE CaseID = @id; DELETE FROM tblCases WHERE ID = @id", "@id", id);
        }

        public void AddTime(long caseId, string technician, double minutes, string description)
        {
            Exec("INSERT INTO tblTimeSpent (CaseID, Technician, DateWorked, Minutes, Description) VALUES (@c, @t, @d, @m, @s)",
                "@c", caseId, "@t", technician, "@d", Now(), "@m", minutes, "@s", description);
        }

        public DataTable TimeEntries(long caseId)
        {
            return Query("SELECT ID, DateWorked, Technician, Minutes, Description FROM tblTimeSpent WHERE CaseID = @c ORDER BY ID", "@c", caseId);
        }

        public string AddEmail(object caseId, string from, string to, string cc, string subject, string description, int importance, string received, string attachments)
        {
            string entryId = NewEntryId();
            Exec("INSERT INTO tblEmails (EntryID, CaseID, FromAddress, ToAddress, CC, Subject, Description, Importance, ReceivedDate, Attachments) " +
                 "VALUES (@e, @c, @f, @t, @cc, @s, @d, @i, @r, @a)", "@e", entryId, "@c", caseId, "@f", from, "@t", to, "@cc", cc,
                 "@s", subject, "@d", description, "@i", importance, "@r", received, "@a", attachments);
            return entryId;
        }

        public DataTable Emails(long caseId)
        {
            return Query("SELECT Subject, ReceivedDate, EntryID FROM tblEmails WHERE CaseID = @c ORDER BY ID", "@c", caseId);
        }

        public DataRow EmailByEntryId(string entryId)
        {
            return One(Query("SELECT * FROM tblEmails WHERE EntryID = @e", "@e", entryId));
        }

        /// <summary>
        /// Recomputes the figures the statistics read: total time spent and the durations in minutes
        /// and hours (open: created to closed or last change; resolution: created to closed; elapsed:
        /// received to closed or last change; response: received to the first time entry).
        /// </summary>
        public void UpdateFigures(long id)
        {
            string open = string.Format(Minutes, "DateCreated", "IFNULL(DateClosed, LastModified)");
            string resolution = string.Format(Minutes, "DateCreated", "DateClosed");
            string elapsed = string.Format(Minutes, "DateReceived", "IFNULL(DateClosed, LastModified)");
            string response = string.Format(Minutes, "DateReceived", "(SELECT MIN(DateWorked) FROM tblTimeSpent t WHERE t.CaseID = tblCases.ID)");
            Exec("UPDATE tblCases SET TimeSpent = (SELECT IFNULL(SUM(Minutes), 0) FROM tblTimeSpent t WHERE t.CaseID = tblCases.ID), " +
                 "OpenDuration = " + open + ", OpenDurationHr = " + open + " / 60.0, " +
                 "ResolutionDuration = " + resolution + ", ResolutionDurationHr = " + resolution + " / 60.0, " +
                 "ElapsedDuration = " + elapsed + ", ElapsedDurationHr = " + elapsed + " / 60.0, " +
                 "ResponseDuration = " + response + ", ResponseDurationHr = " + response + " / 60.0 WHERE ID = @id", "@id", id);
        }

        /// <summary>An id for a case or e-mail, as the portals pass them in "entryid".</summary>
        public static string NewEntryId()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }
    }
}
