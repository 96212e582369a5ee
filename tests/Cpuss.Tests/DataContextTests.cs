/*
 * Checks that runs written through CpussDataContext come back from a fresh context. The schema
 * script is executed first. Two runs with different strategies are then submitted, and a query by
 * strategy must return the first run with its id, counts and average wait time intact.
 */
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

namespace Cpuss.Tests
{
    /// <summary>
    /// SQLite in memory stands in for SQL Server, which can't run here.
    /// </summary>
    public class DataContextTests
    {
        [Fact]
        public void StoredRunsAreReadBackByStrategy()
        {
            // An in-memory database lives only as long as its connection, so both contexts share
            // this one open connection.
            using (var connection = new SqliteConnection("Data Source=:memory:"))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    // Attaching a second in-memory database under the name dbo makes names of the
                    // form dbo.Table resolve in SQLite.
                    command.CommandText = "ATTACH DATABASE ':memory:' AS dbo;\n" + File.ReadAllText("Cpuss.sql");
                    command.ExecuteNonQuery();
                }

                var id = Guid.NewGuid();
                using (var context = new CpussDataContext(connection))
                {
                    context.Runs.InsertOnSubmit(new Run { Id = id, ProcessCount = 3, SmallProcessCount = 1, MediumProcessCount = 1, LargeProcessCount = 1, AverageWaitTime = 17.0 / 3, Strategy = "Fcfs" });
                    context.Runs.InsertOnSubmit(new Run { Id = Guid.NewGuid(), ProcessCount = 1, SmallProcessCount = 1, AverageWaitTime = 0, Strategy = "Sjf" });
                    context.SubmitChanges();
                }

                using (var context = new CpussDataContext(connection))
                {
                    // Single throws unless exactly one row matches, so the Sjf run also checks
                    // that the filter is applied.
                    var run = context.Runs.Single(x => x.Strategy == "Fcfs");
                    Assert.Equal(id, run.Id);
                    Assert.Equal(new[] { 3, 1, 1, 1 }, new[] { run.ProcessCount, run.SmallProcessCount, run.MediumProcessCount, run.LargeProcessCount });
                    // The value is compared to 10 decimal places after its round trip through the
                    // database.
                    Assert.Equal(17.0 / 3, run.AverageWaitTime, 10);
                }
            }
        }
    }
}
