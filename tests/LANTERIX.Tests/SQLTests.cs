/*
 * Runs the SQL helper class against a local TDS script, which the SQLServer fixture starts once.
 * The fixture creates an in-memory persons table of three rows through SelectSQL. It also points
 * Mono's event log at a temporary folder before InitLogging runs, so the logging test can read the
 * entries back as files. Tests share the table, so counts are taken at run time rather than fixed.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using LANTERIX.Databases.SQL;
using Xunit;

namespace LANTERIX.Tests
{
    public sealed class SQLServer : IDisposable
    {
        public readonly string EventLog = StandIn.NewFolder();
        readonly StandIn server;

        public SQLServer()
        {
            // This is set before InitLogging and before any SQL call, so log entries are written
            // as files under EventLog.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + EventLog);
            SQLTools.InitLogging();
            // The stored procedures come from data/procedures.sql next to the test assembly.
            string procedures = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "procedures.sql");
            server = new StandIn(14330, $"{StandIn.Stubs}/sqlserver/tds_server.py 14330 :memory: {procedures}");
            new SQL("setup").SelectSQL("CREATE TABLE persons(id INTEGER PRIMARY KEY, name TEXT, age INTEGER, parent INTEGER);" +
                "INSERT INTO persons(name, age) VALUES ('Jan', 40), ('Piet', 25), ('Joke', 33)");
        }

        public void Dispose()
        {
            server.Dispose();
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
            Directory.Delete(EventLog, true);
        }
    }

    public class SQLTests : IClassFixture<SQLServer>
    {
        readonly SQLServer server;

        public SQLTests(SQLServer server)
        {
            this.server = server;
        }

        [Fact]
        public void SelectRunsAProcedureWithParameters()
        {
            SQL sql = new SQL("PersonsByAge");
            sql.AddInteger("@minage", 30);
            sql.AddVarChar("@pattern", "J%", 20);
            DataTable table = sql.Select().Tables[0];
            // Of Jan 40, Piet 25 and Joke 33, a minimum age of 30 and the pattern J% leave Jan and
            // Joke, in that order.
            Assert.Equal(new[] { "Jan", "Joke" }, table.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            Assert.Equal(33, Convert.ToInt32(table.Rows[1]["age"]));
        }

        [Fact]
        public void ExecuteChangesDataAndReturnsValues()
        {
            SQL add = new SQL("AddPerson");
            add.AddVarChar("@name", "Kees", 20);
            add.AddInteger("@age", 51);
            // A foreign key of 0 is stored as NULL, which the noparent column checks.
            add.AddIntegerFK("@parent", 0);
            add.AddOutput("@newid", null, SqlDbType.Int);
            // ExecuteRetVal given a name runs the procedure and returns that output parameter.
            int id = Convert.ToInt32(add.ExecuteRetVal("@newid"));

            DataTable table = new SQL("query").SelectSQL("SELECT id, age, parent IS NULL AS noparent FROM persons WHERE name = 'Kees'").Tables[0];
            Assert.Equal(id, Convert.ToInt32(table.Rows[0]["id"]));
            Assert.Equal(51, Convert.ToInt32(table.Rows[0]["age"]));
            Assert.Equal(1, Convert.ToInt32(table.Rows[0]["noparent"]));

            // Running the same SQL object again inserts a second Kees, so its parameters stay
            // usable after a call.
            add.Execute();
            DataTable counts = new SQL("query").SelectSQL("SELECT COUNT(*) AS n, SUM(name = 'Kees') AS kees FROM persons").Tables[0];
            Assert.Equal(2, Convert.ToInt32(counts.Rows[0]["kees"]));
            // ExecuteRetVal without a name gives the procedure's return value. This third run adds
            // a row too, and the value must equal the count taken before plus one, for example 6
            // when 5 rows were counted.
            Assert.Equal(Convert.ToInt32(counts.Rows[0]["n"]) + 1, add.ExecuteRetVal());
        }

        [Fact]
        public void EachCallClosesItsConnection()
        {
            // One pooled connection: a call that kept its connection open would leave the next call none.
            string pooled = ConfigurationManager.AppSettings["ConnectionString"] + ";Max Pool Size=1;Connect Timeout=2";
            SQL Persons()
            {
                SQL sql = new SQL("PersonsByAge", pooled);
                sql.AddInteger("@minage", 0);
                sql.AddVarChar("@pattern", "%", 20);
                return sql;
            }
            Persons().Execute();
            Persons().ExecuteRetVal();
            Assert.NotEmpty(Persons().Select().Tables[0].Rows);
        }

        [Fact]
        public void FailingCallIsThrownAndLoggedAsErrorAndEachCallAsInformation()
        {
            // Assert.Throws matches the exact type, so Select, Execute, ExecuteRetVal and
            // SelectSQL must throw plain Exception, while a malformed connection string comes out
            // as ArgumentException.
            Assert.Contains("missing_column", Assert.Throws<Exception>(() => new SQL("Failing").Select()).Message);
            Assert.Throws<Exception>(() => new SQL("Failing").Execute());
            Assert.Throws<Exception>(() => new SQL("Failing").ExecuteRetVal());
            Assert.Throws<Exception>(() => new SQL("query").SelectSQL("SELECT missing_column FROM persons"));
            Assert.Throws<ArgumentException>(() => new SQL("PersonsByAge", "geen verbinding").Select());
            string[] entries = Directory.GetFiles(server.EventLog, "*", SearchOption.AllDirectories).Select(File.ReadAllText).ToArray();
            // In EventLogEntryType, 1 is Error and 4 is Information, so the failure's text must be
            // logged as an error and the procedure name as information.
            Assert.Contains(entries, e => e.Contains("EntryType: 1") && e.Contains("missing_column"));
            Assert.Contains(entries, e => e.Contains("EntryType: 4") && e.Contains("Failing"));
        }
    }
}
