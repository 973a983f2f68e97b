/*
 * Checks the DataAccessExamples samples against the people and products they print. It also drives
 * DbManager directly, for the order of stored-procedure arguments and for the errors of a missing
 * table or procedure. Samples that print from the background are read through Output.Until, which
 * waits up to 30 seconds for their last expected line.
 */
using System.Data;
using System.Linq;
using DataAccessExamples;
using Merlin.Data;
using Xunit;

namespace Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void ReadsOnePersonBetweenOpenAndClosed()
        {
            Assert.Equal(new[] { "Open", "1 Helena Varga", "Closed", "" }, Output.Of(Samples.Sample01));
        }

        [Fact]
        public void ReadsFivePeopleAfterTheManagerWasDisposed()
        {
            // Output.Until returns once "Closed" appears, so only the first seven lines are
            // compared and anything printed after them is ignored.
            var lines = Output.Until(Samples.Sample02, "Closed");
            Assert.Equal(new[] { "Open", "1 Helena Varga", "2 Tomas Lindqvist", "3 Arjun Mehta", "4 Grace Okafor", "5 Lucia Ferreira", "Closed" },
                lines.Take(7));
        }

        [Fact]
        public void StoredProcedureListsTheManagersUpTheChain()
        {
            Assert.Equal(new[] { "1 Helena Varga", "" }, Output.Of(Samples.Sample03));
            Assert.Equal(new[] { "3 Arjun Mehta", "2 Tomas Lindqvist", "1 Helena Varga" },
                Output.Until(Samples.Sample04, "1 Helena Varga").Take(3));
        }

        [Fact]
        public void ReadsEveryProduct()
        {
            var lines = Output.Of(Samples.Sample05);
            Assert.Equal(7, lines.Length);
            Assert.Contains("Road Frame - Blue, 52 FR-R72U-52", lines);
        }

        [Fact]
        public void PollsWhileTheDelayedQueryRuns()
        {
            var lines = Output.Of(Samples.Sample06);
            // The number of "Sleeping..." lines depends on timing, so only a count from 40 to 60
            // is required. The query's row must be the last line before the trailing empty one.
            Assert.InRange(lines.Count(line => line == "Sleeping..."), 40, 60);
            Assert.Equal(new[] { "1 Helena Varga", "" }, lines.Skip(lines.Length - 2));
        }

        [Fact]
        public void TaskFromAsyncPrintsAfterTheDelay()
        {
            var lines = Output.Until(Samples.Sample07, "Asynchronous execution complete.");
            Assert.Equal(new[] { "Don't press any key yet!", "1 Helena Varga", "Asynchronous execution complete." }, lines.Take(3));
        }

        [Fact]
        public void StoredProcedureTakesItsValuesInOrder()
        {
            using (var manager = new DbManager())
            {
                // The procedure returns its parameters in reverse order. The values 1 and "two"
                // must bind to @First and @Second by position for the row to read "two", then 1.
                manager.SetCommand("create proc TestOrder @First int, @Second nvarchar(10) as select @Second, @First").ExecuteNonQuery();
                using (var reader = manager.SetSpCommand("TestOrder", 1, "two").ExecuteReader(CommandBehavior.Default))
                {
                    Assert.True(reader.Read());
                    Assert.Equal("two", reader.GetString(0));
                    // The integer column comes back as a 64-bit integer, so it is read with
                    // GetInt64.
                    Assert.Equal(1L, reader.GetInt64(1));
                }
            }
        }

        [Fact]
        public void MissingTableAndMissingProcedureEndInTheDatabasesError()
        {
            using (var manager = new DbManager())
            {
                // A missing table only has to carry the database's message, whatever type the
                // exception is. A missing procedure must raise a DataException that names it.
                var table = Record.Exception(() => manager.SetCommand("SELECT * FROM Person.Nobody").ExecuteReader(CommandBehavior.Default));
                Assert.Contains("no such table: Nobody", table.Message);
                var procedure = Assert.ThrowsAny<DataException>(() => manager.SetSpCommand("uspNobody", 1).ExecuteNonQuery());
                Assert.Contains("uspNobody", procedure.Message);
            }
        }
    }
}
