// Stand-in for the desktop helpdesk program that answers the helpdesk web portals (001_My, the
// customer pages; 021_part, the technician pages). The pages write Temp/SupportRequest_*.xml and poll
// Temp for the reply; this program watches the Temp folder of each site named on its command line,
// answers every operation the pages send from the cases in its SQLite store (CaseStore.cs), writes
// the reply files the pages read and deletes the request. It sends no mail: an e-mail the pages send
// is only kept in the case's e-mail history. The database is $HELPDESK_DB, or SCO.db beside this program.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace HelpdeskResponder
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: HelpdeskResponder.exe <site folder> [<site folder> ...]   (database: $HELPDESK_DB, default SCO.db beside this program)");
                return 1;
            }
            string db = Environment.GetEnvironmentVariable("HELPDESK_DB");
            if (string.IsNullOrEmpty(db))
                db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SCO.db");
            CaseStore store = new CaseStore(db);
            List<Responder> sites = args.Select(a => new Responder(store, a)).ToList();
            Console.WriteLine("HelpdeskResponder: database " + db + "; watching " + string.Join(", ", sites.Select(s => s.Temp)));
            while (true)
            {
                foreach (Responder s in sites)
                    s.Poll();
                Thread.Sleep(250);
            }
        }
    }

    /// <summary>One request file: Operation, Parameter1, Parameter2 and the case or e-mail elements.</summary>
    public class Request
    {
        /// <summary>The pages write this list entry when nothing was chosen.</summary>
        public const string Choose = "--Choose--";
        readonly XmlElement root;
        public readonly string Received;

        public Request(XmlDocument doc, DateTime written)
        {
            root = doc.DocumentElement;
            Received = written.ToString(CaseStore.DateFormat, CultureInfo.InvariantCulture);
        }

        public bool Has(string name)
        {
            return root[name] != null && root[name].InnerText != Choose;
        }

        public string this[string name]
        {
            get { return Has(name) ? root[name].InnerText : ""; }
        }
    }

    public class Responder
    {
        readonly CaseStore store;
        public readonly string Temp;

        public Responder(CaseStore store, string site)
        {
            this.store = store;
            Temp = Path.Combine(Path.GetFullPath(site), "Temp");
            Directory.CreateDirectory(Temp);
        }

        public void Poll()
        {
            foreach (FileInfo f in new DirectoryInfo(Temp).GetFiles("SupportRequest_*.xml").OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name))
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(f.FullName);
                }
                catch (Exception e) when (e is XmlException || e is IOException)
                {
                    // still being written; a file that stays unreadable is dropped
                    if (DateTime.UtcNow - f.LastWriteTimeUtc < TimeSpan.FromSeconds(10))
                        continue;
                    Console.Error.WriteLine(f.Name + ": " + e.Message);
                }
                try
                {
                    if (doc.DocumentElement != null)
                        Answer(new Request(doc, f.LastWriteTime));
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(f.Name + ": " + e);
                }
                File.Delete(f.FullName);
            }
        }

        void Answer(Request r)
        {
            string op = r["Operation"], p1 = r["Parameter1"], p2 = r["Parameter2"];
            Console.WriteLine(op + " " + p1 + " " + p2);
            switch (op)
            {
                case "SCO_NEWSUPPORTREQUEST":
                case "SCO_NEWCASE":
                    NewCase(r);
                    break;
                case "SCO_CASE_STATUS":
                    CaseStatus(p1, p2);
                    break;
                case "SCO_MYCASES":
                    CaseList("MyCases_" + p1, CaseStore.ByCaller, p1);
                    break;
                case "SCO_OTHERCASES_CALLER":
                    CaseList("OtherCases_" + p2, CaseStore.ByCaller, p1);
                    break;
                case "SCO_OTHERCASES_TECHNICIAN":
                    CaseList("OtherCases_" + p2, CaseStore.ByTechnician, p1);
                    break;
                case "SCO_OTHERCASES_CASENUMBER":
                    CaseList("OtherCases_" + p2, CaseStore.ByNumber, p1);
                    break;
                case "SCO_OTHERCASES_KEYWORD":
                    CaseList("OtherCases_" + p2, CaseStore.ByKeyword, p1);
                    break;
                case "SCO_CASE_LOAD":
                    CaseLoad(p1);
                    break;
                case "SCO_EMAIL_LOAD":
                    EmailLoad(p1);
                    break;
                case "SCO_MYCASE_SAVE":
                case "SCO_CASE_SAVE":
                    SaveCase(r, p1, null);
                    break;
                case "SCO_CASE_CLOSE":
                    SaveCase(r, p1, true);
                    break;
                case "SCO_MYCASE_REOPEN":
                case "SCO_CASE_REOPEN":
                    SaveCase(r, p1, false);
                    break;
                case "SCO_MYCASE_DELETE":
                case "SCO_CASE_DELETE":
                    DataRow c = store.CaseByEntryId(p1);
                    if (c != null)
                        store.DeleteCase((long)c["ID"]);
                    break;
                case "SCO_EMAIL_SENT":
                    EmailSent(r, p1);
                    break;
                default:
                    Console.Error.WriteLine("unknown operation " + op);
                    break;
            }
        }

        // request element -> tblCases column, for the case fields the pages send
        static readonly string[][] CaseFields =
        {
            new[] { "Subject", "Subject" }, new[] { "ProblemCategory", "ProblemCategory" }, new[] { "ProblemType", "ProblemType" },
            new[] { "Status", "Status" }, new[] { "CallerName", "CallerName" }, new[] { "CallerEmail", "CallerEmail" },
            new[] { "CallerDepartment", "CallerDepartment" }, new[] { "CallerCompany", "CallerCompany" },
            new[] { "CallerAddress", "CallerAddress" }, new[] { "CallerPhone", "CallerPhone" }, new[] { "CallerMobile", "CallerMobile" },
            new[] { "Technicians", "Technicians" }, new[] { "CaseSource", "Origin" }, new[] { "SLA", "ServiceLevel" },
            new[] { "AssetName", "AssetName" }, new[] { "AssetField2", "Type" }, new[] { "AssetField3", "AssetField3" },
            new[] { "AssetField4", "AssetField4" }, new[] { "AssetField5", "AssetField5" }, new[] { "AssetComment", "AssetComment" },
            new[] { "MyField1", "CustomField1" }, new[] { "MyField2", "CustomField2" }, new[] { "MyField3", "CustomField3" },
            new[] { "MyField4", "CustomField4" }, new[] { "Description", "Description" },
        };

        /// <summary>The priority list's entries by index, as Importance and strImportance hold them.</summary>
        static readonly string[] Priorities = { "Low", "Normal", "High" };

        /// <summary>The case columns that the request sets; a list left at its choose entry sets nothing.</summary>
        static Dictionary<string, object> Fields(Request r)
        {
            Dictionary<string, object> cols = new Dictionary<string, object>();
            foreach (string[] f in CaseFields)
                if (r.Has(f[0]))
                    cols[f[1]] = r[f[0]];
            int priority;
            if (int.TryParse(r["Priority"], out priority) && priority >= 0)
            {
                cols["Importance"] = priority;
                cols["strImportance"] = priority < Priorities.Length ? Priorities[priority] : r["Priority"];
            }
            DateTime due;
            if (DateTime.TryParse(r["DueDate"], CultureInfo.CurrentCulture, DateTimeStyles.None, out due)
                || DateTime.TryParse(r["DueDate"], CultureInfo.InvariantCulture, DateTimeStyles.None, out due))
                cols["DueDate"] = due.ToString(CaseStore.DateFormat, CultureInfo.InvariantCulture);
            cols["LastModified"] = CaseStore.Now();
            return cols;
        }

        /// <summary>
        /// A web request or a logged-in customer's new case: the caller details left out are taken
        /// from the caller's last case; the request is kept as the case's first e-mail. A case that a
        /// technician creates (WorkedBy set) is confirmed in Confirmation_&lt;technician&gt;.xml.
        /// </summary>
        void NewCase(Request r)
        {
            Dictionary<string, object> cols = Fields(r);
            DataTable last = store.Query("SELECT CallerName, CallerDepartment, CallerCompany, CallerAddress, CallerPhone, CallerMobile FROM tblCases " +
                                         "WHERE CallerEmail = @e COLLATE NOCASE ORDER BY ID DESC LIMIT 1", "@e", r["CallerEmail"]);
            foreach (DataColumn col in last.Columns)
                if (last.Rows.Count > 0 && (!cols.ContainsKey(col.ColumnName) || (string)cols[col.ColumnName] == ""))
                    cols[col.ColumnName] = last.Rows[0][col];
            string now = CaseStore.Now();
            cols["EntryID"] = CaseStore.NewEntryId();
            cols["CaseType"] = "Ongoing";
            cols["Author"] = r["WorkedBy"] != "" ? r["WorkedBy"] : r["CallerEmail"];
            cols["DateCreated"] = now;
            cols["DateReceived"] = r.Received;
            cols["Attachments"] = r["Attachments"];
            if (!cols.ContainsKey("DueDate"))
                cols["DueDate"] = now;
            long id = store.InsertCase(cols);
            store.AddEmail(id, r["CallerEmail"], "", "", r["Subject"] + " [" + id + "]", r["Description"],
                cols.ContainsKey("Importance") ? (int)cols["Importance"] : 1, r.Received, r["Attachments"]);
            AddWork(id, r);
            store.UpdateFigures(id);
            Console.WriteLine("case " + id + " for " + r["CallerEmail"]);
            if (r["WorkedBy"] != "")
                Reply("Confirmation_" + r["WorkedBy"], new XElement("Confirmation", new XElement("CaseNumber", id)));
        }

        /// <summary>A time entry (minutes) and a note that a technician adds with a save.</summary>
        void AddWork(long id, Request r)
        {
            double minutes;
            if (double.TryParse(r["TimeSpent"], NumberStyles.Float, CultureInfo.InvariantCulture, out minutes) && minutes > 0)
                store.AddTime(id, r["WorkedBy"], minutes, r["NewNote"]);
            if (r["NewNote"] != "")
                store.Exec("UPDATE tblCases SET Notes = IFNULL(Notes, '') || @n WHERE ID = @id",
                    "@n", CaseStore.Now() + " " + r["WorkedBy"] + ": " + r["NewNote"] + "\r\n", "@id", id);
        }

        /// <summary>
        /// A save from either portal; resolved true closes the case, false reopens it. A customer's added
        /// description (newDescription) and attachments come in as an e-mail from the caller; a
        /// technician's attachments are added to the case.
        /// </summary>
        void SaveCase(Request r, string entryId, bool? resolved)
        {
            Dictionary<string, object> cols = Fields(r);
            if (resolved == true)
            {
                cols["CaseType"] = "Resolved";
                cols["DateClosed"] = CaseStore.Now();
            }
            else if (resolved == false)
            {
                cols["CaseType"] = "Ongoing";
                cols["DateClosed"] = null;
            }
            if (!store.UpdateCase(entryId, cols))
                return;
            DataRow c = store.CaseByEntryId(entryId);
            long id = (long)c["ID"];
            if (r.Has("newDescription"))
            {
                if (r["newDescription"] != "" || r["Attachments"] != "")
                    store.AddEmail(id, Text(c["CallerEmail"]), "", "", c["Subject"] + " [" + id + "]", r["newDescription"],
                        Convert.ToInt32(c["Importance"]), CaseStore.Now(), r["Attachments"]);
            }
            else if (r["Attachments"] != "")
                store.Exec("UPDATE tblCases SET Attachments = CASE WHEN IFNULL(Attachments, '') = '' THEN @a ELSE Attachments || '/' || @a END WHERE ID = @id",
                    "@a", r["Attachments"], "@id", id);
            AddWork(id, r);
            store.UpdateFigures(id);
        }

        /// <summary>
        /// A technician's e-mail: kept in the history of the case whose number stands in "[ ]" in its
        /// subject, the way the pages read ticket numbers.
        /// </summary>
        void EmailSent(Request r, string to)
        {
            string subject = r["Subject"];
            int open = subject.IndexOf('['), close = open < 0 ? -1 : subject.IndexOf(']', open + 1);
            long number;
            object caseId = null;
            if (close > open && long.TryParse(subject.Substring(open + 1, close - open - 1).Trim(), out number)
                && store.Query("SELECT ID FROM tblCases WHERE ID = @id", "@id", number).Rows.Count > 0)
                caseId = number;
            int priority;
            int.TryParse(r["Priority"], out priority);
            store.AddEmail(caseId, "", to, r["CC"], subject, r["Description"], priority, CaseStore.Now(), r["Attachments"]);
        }

        /// <summary>CaseStatus_&lt;id&gt;.xml: ActionFlag INVALIDEMAIL when the e-mail has no case, INVALIDCASEID when the id is none of its cases.</summary>
        void CaseStatus(string caseId, string email)
        {
            XElement x;
            DataRow c = store.CaseById(caseId, email);
            if (c != null)
            {
                x = CaseXml(c);
                x.AddFirst(new XElement("ActionFlag", "SUCCESS"));
            }
            else
                x = new XElement("SupportCase", new XElement("ActionFlag",
                    store.Cases(CaseStore.ByCaller, email).Rows.Count == 0 ? "INVALIDEMAIL" : "INVALIDCASEID"));
            Reply("CaseStatus_" + caseId, x);
        }

        /// <summary>
        /// A case list the pages read with DataSet.ReadXml, by column index: 0 subject, 1 date created,
        /// 2 resolved, 3 entry id, 4 "[number]". The schema is written along, so an empty list still has its table.
        /// </summary>
        void CaseList(string name, string where, string value)
        {
            DataTable t = new DataTable("Case");
            t.Columns.Add("Subject");
            t.Columns.Add("DateCreated");
            t.Columns.Add("IsResolved", typeof(bool));
            t.Columns.Add("EntryID");
            t.Columns.Add("CaseNumber");
            foreach (DataRow c in store.Cases(where, value).Rows)
                t.Rows.Add(c["Subject"], Text(c["DateCreated"]), IsResolved(c), c["EntryID"], "[" + c["ID"] + "]");
            DataSet ds = new DataSet("Cases");
            ds.Tables.Add(t);
            Write(name, path => ds.WriteXml(path, XmlWriteMode.WriteSchema));
        }

        /// <summary>&lt;case number&gt;.xml: the case, its attachments, e-mail history, time spent and other cases.</summary>
        void CaseLoad(string entryId)
        {
            DataRow c = store.CaseByEntryId(entryId);
            if (c == null)
                return;
            long id = (long)c["ID"];
            XElement x = CaseXml(c);
            x.Add(new XElement("EmailHistory", store.Emails(id).Rows.Cast<DataRow>().Select(m =>
                new XElement("Email", E("Subject", m["Subject"]), E("Date", m["ReceivedDate"]), E("EntryID", m["EntryID"])))));
            x.Add(new XElement("WorkDescriptions", store.TimeEntries(id).Rows.Cast<DataRow>().Select(w =>
                new XElement("Work", E("ID", w["ID"]), E("Date", w["DateWorked"]), E("Technician", w["Technician"]),
                    E("TimeSpent", Number(w["Minutes"])), E("Description", w["Description"])))));
            x.Add(OtherCases("OtherCasesFromCaller", CaseStore.ByCaller, c["CallerEmail"], id));
            x.Add(OtherCases("RelatedCases", CaseStore.ByAsset, c["AssetName"], id));
            Reply(id.ToString(), x);
        }

        XElement OtherCases(string name, string where, object value, long except)
        {
            return new XElement(name, new XElement("Folder", store.Cases(where, value).Rows.Cast<DataRow>()
                .Where(o => (long)o["ID"] != except).Select(o => new XElement("Case", E("CaseNumber", o["ID"]),
                    E("DateCreated", o["DateCreated"]), E("Subject", o["Subject"]), E("EntryID", o["EntryID"]), E("Status", o["Status"])))));
        }

        /// <summary>The case's own fields; the pages take the first element of each name, so lists go after these.</summary>
        static XElement CaseXml(DataRow c)
        {
            return new XElement("SupportCase",
                E("CaseNumber", c["ID"]), E("EntryID", c["EntryID"]), E("Subject", c["Subject"]), E("Description", c["Description"]),
                E("Notes", c["Notes"]), E("CreatedBy", c["Author"]), E("Origin", c["Origin"]),
                E("DateCreated", c["DateCreated"]), E("CreatedOn", c["DateCreated"]), E("LastModified", c["LastModified"]),
                E("LastWorkedOn", c["LastWorkedOn"]), E("IsResolved", IsResolved(c)), E("CaseFlag", c["CaseType"]),
                E("DateClosed", c["DateClosed"]), E("ResolvedDate", c["DateClosed"]), E("DueDate", c["DueDate"]),
                E("ProblemCategory", c["ProblemCategory"]), E("ProblemType", c["ProblemType"]), E("Status", c["Status"]),
                E("Importance", c["Importance"]), E("Priority", c["strImportance"]), E("SLA", c["ServiceLevel"]),
                E("Technicians", c["Technicians"]), E("TimeSpent", Number(c["TimeSpent"])),
                E("CallerName", c["CallerName"]), E("CallerEmail", c["CallerEmail"]), E("CallerAddress", c["CallerAddress"]),
                E("CallerPhone", c["CallerPhone"]), E("CallerMobile", c["CallerMobile"]), E("CallerCompany", c["CallerCompany"]),
                E("CallerDepartment", c["CallerDepartment"]),
                E("AssetName", c["AssetName"]), E("AssetField2", c["Type"]), E("AssetField3", c["AssetField3"]),
                E("AssetField4", c["AssetField4"]), E("AssetField5", c["AssetField5"]), E("AssetComment", c["AssetComment"]),
                E("CustomField1", c["CustomField1"]), E("CustomField2", c["CustomField2"]),
                E("CustomField3", c["CustomField3"]), E("CustomField4", c["CustomField4"]),
                Attachments(c["Attachments"]));
        }

        /// <summary>&lt;entry id&gt;.xml: one e-mail of a case's history.</summary>
        void EmailLoad(string entryId)
        {
            DataRow m = store.EmailByEntryId(entryId);
            if (m == null)
                return;
            Reply(entryId, new XElement("Email", E("EntryID", m["EntryID"]), E("ReceivedDate", m["ReceivedDate"]),
                E("From", m["FromAddress"]), E("To", m["ToAddress"]), E("CC", m["CC"]), E("Subject", m["Subject"]),
                E("Description", m["Description"]), E("Importance", m["Importance"]), Attachments(m["Attachments"])));
        }

        /// <summary>Attachment names, stored "/"-joined as the pages send them, one element each.</summary>
        static XElement Attachments(object joined)
        {
            return new XElement("Attachments", Text(joined).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(a => new XElement("Attachment", a)));
        }

        static bool IsResolved(DataRow c)
        {
            return Text(c["CaseType"]) == "Resolved";
        }

        static XElement E(string name, object value)
        {
            return new XElement(name, Text(value));
        }

        static string Text(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString(CaseStore.DateFormat, CultureInfo.InvariantCulture);
            return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        static string Number(object minutes)
        {
            return minutes is DBNull ? "0" : Convert.ToDouble(minutes).ToString("0.##", CultureInfo.InvariantCulture);
        }

        void Reply(string name, XElement root)
        {
            Write(name, path => new XDocument(new XDeclaration("1.0", "utf-8", null), root).Save(path));
        }

        /// <summary>
        /// Writes Temp/&lt;name&gt;.xml under another name first and then renames it, so a page that
        /// polls never reads half a file. Names that would leave Temp are not written.
        /// </summary>
        void Write(string name, Action<string> save)
        {
            if (name.IndexOfAny(new[] { '/', '\\' }) >= 0 || name.Contains(".."))
            {
                Console.Error.WriteLine("reply name not inside Temp: " + name);
                return;
            }
            string file = Path.Combine(Temp, name + ".xml"), part = file + ".part";
            save(part);
            File.Delete(file);
            File.Move(part, file);
        }
    }
}
