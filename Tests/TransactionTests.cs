/*
 * Runs the TransactionExamples program twice and checks that every check passes with no Debug
 * assertion failing. It also checks that calling a missing procedure raises a DataException that
 * names it.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Merlin.Data;
using TransactionExamples;
using Xunit;

namespace Tests
{
    public class TransactionTests
    {
        [Fact]
        public void EveryCheckPassesTwiceInARow()
        {
            var failures = new FailureRecorder();
            Debug.Listeners.Add(failures);
            try
            {
                for (int run = 0; run < 2; run++)
                {
                    var lines = Output.Of(Program.Main);
                    // Eight lines must read "Executing ...Passed!" and the ninth, index 8, must be
                    // "Done!". The second run has to pass on whatever state the first run left.
                    Assert.Equal(8, lines.Count(line => line.StartsWith("Executing ") && line.EndsWith(".Passed!")));
                    Assert.Equal("Done!", lines[8]);
                }
            }
            finally
            {
                Debug.Listeners.Remove(failures);
            }
            Assert.Empty(failures.Messages);
        }

        [Fact]
        public void MissingProcedureIsNamedInTheError()
        {
            using (var manager = new DbManager())
            {
                var error = Assert.ThrowsAny<DataException>(() => manager.SetSpCommand("Transactions_Missing", "Alex").ExecuteNonQuery());
                Assert.Contains("Transactions_Missing", error.Message);
            }
        }

        private class FailureRecorder : TraceListener
        {
            public List<string> Messages { get; } = new List<string>();

            /// <summary>
            /// Only Fail is recorded. Write and WriteLine discard ordinary trace output so that it
            /// never counts as a failure.
            /// </summary>
            public override void Fail(string message, string detailMessage)
            {
                Messages.Add(message);
            }

            public override void Write(string message)
            {
            }

            public override void WriteLine(string message)
            {
            }
        }
    }
}
