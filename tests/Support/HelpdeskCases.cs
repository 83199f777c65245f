using System.Collections.Generic;
using HelpdeskResponder;

namespace Tests
{
    /// <summary>
    /// Cases in the helpdesk stand-in's SQLite file, as the OLAP statistics (003) read them:
    /// Ann's incident (printer, rate 10, 30 minutes, January 2023) and request (mail, 20, 90,
    /// April 2023, closed January 2024), Bob's two incidents (mail, 5, 60, February 2024; printer, 7, 15,
    /// February 2024); the other cases are closed when created. A printer case's asset is the printer
    /// PRN-1 (type Printer), a mail case's the desktop PC-1 (type Desktop).
    /// </summary>
    public static class HelpdeskCases
    {
        public static void Create(string file)
        {
            CaseStore store = new CaseStore(file);
            Case(store, "Ann", "Incident", "Printer", 10, 30, "2023-01-15 10:00:00");
            Case(store, "Ann", "Request", "Mail", 20, 90, "2023-04-20 11:00:00");
            Case(store, "Bob", "Incident", "Mail", 5, 60, "2024-02-03 09:00:00");
            Case(store, "Bob", "Incident", "Printer", 7, 15, "2024-02-10 14:00:00");
            store.Exec("UPDATE tblCases SET DateClosed = '2024-01-10 09:00:00' WHERE CaseType = 'Request'");
        }

        static void Case(CaseStore store, string technician, string caseType, string problemType, double rate, double minutes, string created)
        {
            store.InsertCase(new Dictionary<string, object> {
                { "Technicians", technician }, { "CaseType", caseType }, { "ProblemCategory", "IT" }, { "ProblemType", problemType },
                { "Status", "Open" }, { "CallerName", "Cy" }, { "CallerEmail", "cy@example.com" }, { "CallerDepartment", "Sales" },
                { "CallerCompany", "Acme" }, { "Author", "Ann" }, { "Origin", "E-mail" }, { "Subject", problemType + " fails" },
                { "ServiceLevel", "Gold" }, { "AssetName", problemType == "Printer" ? "PRN-1" : "PC-1" }, { "Type", problemType == "Printer" ? "Printer" : "Desktop" }, { "Rate", rate }, { "TimeSpent", minutes },
                { "DateCreated", created }, { "DateClosed", created }, { "DueDate", created }, { "DateReceived", created } });
        }
    }
}
