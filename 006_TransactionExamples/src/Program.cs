/*
 * Runs a console sequence of checks on how System.Transactions scopes affect DbManager commands
 * against a test table. Each check asserts a row count or an event count after its scopes end.
 * Initialize builds the schema from a resource script, Cleanup truncates the table between checks
 * so each count starts from zero, and Complete drops the table and procedure at the end. Every
 * check inserts through the Transactions_Insert stored procedure and verifies with TotalRows or
 * with a counter captured by a lambda. Debug.Assert only evaluates in builds where DEBUG is
 * defined.
 */
using Merlin.Data;
using System;
using System.Diagnostics;
using System.Transactions;
using System.Data;
using TransactionExamples.Properties;
using System.IO;
using System.Text;

namespace TransactionExamples
{
    internal class Program
    {
        public static void Main()
        {
            // Must run before any check, since every check calls the procedure and the table that
            // the script sets up.
            Initialize();

            Console.Write("Executing ShouldDiscardChangesOnDispose.");
            ShouldDiscardChangesOnDispose();
            Console.WriteLine("Passed!");

            // Empties the table so a row committed by the previous check does not raise the next
            // check's count.
            Cleanup();
            Console.Write("Executing ShouldNotPromoteToDTC.");
            ShouldNotPromoteToDTC();
            Console.WriteLine("Passed!");

            Cleanup();
            Console.Write("Executing ShouldKeepInnerChangesForNestedTransaction.");
            ShouldKeepInnerChangesForNestedTransaction();
            Console.WriteLine("Passed!");

            Cleanup();
            Console.Write("Executing ShouldDiscardInnerChangesWhenOuterNotCompleted.");
            ShouldDiscardInnerChangesWhenOuterNotCompleted();
            Console.WriteLine("Passed!");

            Cleanup();
            Console.Write("Executing ShouldAddRowsWhenNoTransactionActive.");
            ShouldAddRowsWhenNoTransactionActive();
            Console.WriteLine("Passed!");

            Cleanup();
            Console.Write("Executing ShouldAllowCommandsAfterInnerScopeDisposed.");
            ShouldAllowCommandsAfterInnerScopeDisposed();
            Console.WriteLine("Passed!");

            Cleanup();
            Console.Write("Executing ShouldDisposeTransactionConnectionOnComplete.");
            ShouldDisposeTransactionConnectionOnComplete();
            Console.WriteLine("Passed!");

            Cleanup();
            Console.Write("Executing ShouldDisposeTransactionConnectionOnRollback.");
            ShouldDisposeTransactionConnectionOnRollback();
            Console.WriteLine("Passed!");

            // Drops the table and the procedure that the checks used, after the last check has
            // run.
            Complete();
            Console.WriteLine("Done!");
            // Keeps the console window open until a key is pressed.
            Console.ReadKey();
        }

        /// <summary>
        /// Disposing a TransactionScope without calling Complete rolls back its transaction, so
        /// this check expects the insert made inside the scope to leave zero rows.
        /// </summary>
        private static void ShouldDiscardChangesOnDispose()
        {
            using (TransactionScope trans = new TransactionScope())
            {
                using (DbManager manager = new DbManager())
                {
                    // insert a row, but do not call trans.Complete().
                    manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                }
            }

            Debug.Assert(TotalRows() == 0, "Failed.");
        }

        private static void ShouldNotPromoteToDTC()
        {
            int dtcCount = 0;

            // The handler is added to a static event, so it stays subscribed after this method
            // returns and counts any later promotion too.
            TransactionManager.DistributedTransactionStarted += (sender, args) => dtcCount++;

            using (TransactionScope trans = new TransactionScope())
            {
                using (DbManager manager = new DbManager())
                {
                    // Five inserts on one DbManager inside one scope; each must affect exactly one
                    // row, and dtcCount must stay 0, meaning the transaction was never promoted.
                    // The scope is not completed, so these rows are rolled back.
                    int changed = manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                    Debug.Assert(changed == 1, "Failed.");

                    changed = manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                    Debug.Assert(changed == 1, "Failed.");

                    changed = manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                    Debug.Assert(changed == 1, "Failed.");

                    changed = manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                    Debug.Assert(changed == 1, "Failed.");

                    changed = manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                    Debug.Assert(changed == 1, "Failed.");
                }
            }

            Debug.Assert(dtcCount == 0);
        }

        private static void ShouldKeepInnerChangesForNestedTransaction()
        {
            // RequiresNew starts a fresh transaction and the inner Required scope joins it. The
            // inner Complete only votes to commit, and the commit happens when the outer scope
            // completes, giving 1 row.
            using (TransactionScope outerscope = new TransactionScope(TransactionScopeOption.RequiresNew))
            {
                using (TransactionScope innerscope = new TransactionScope(TransactionScopeOption.Required))
                {
                    using (DbManager manager = new DbManager())
                    {
                        manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                    }

                    innerscope.Complete();
                }

                outerscope.Complete();
            }

            Debug.Assert(TotalRows() == 1, "Failed.");
        }

        /// <summary>
        /// The inner Complete alone commits nothing because the inner scope shares the outer
        /// transaction. The outer scope is disposed without Complete, so the whole transaction
        /// rolls back to 0 rows.
        /// </summary>
        private static void ShouldDiscardInnerChangesWhenOuterNotCompleted()
        {
            using (TransactionScope outerscope = new TransactionScope(TransactionScopeOption.RequiresNew))
            {
                using (TransactionScope innerscope = new TransactionScope(TransactionScopeOption.Required))
                {
                    using (DbManager manager = new DbManager())
                    {
                        manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                    }

                    innerscope.Complete();
                }
            }

            Debug.Assert(TotalRows() == 0, "Failed.");
        }

        private static void ShouldAddRowsWhenNoTransactionActive()
        {
            using (TransactionScope outerscope = new TransactionScope(TransactionScopeOption.RequiresNew))
            {
                // Suppress runs the insert with no ambient transaction, so it persists even though
                // the outer scope is never completed; the expected count is 1.
                using (TransactionScope innerscope = new TransactionScope(TransactionScopeOption.Suppress))
                {
                    using (DbManager manager = new DbManager())
                    {
                        manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                    }
                }
            }

            Debug.Assert(TotalRows() == 1, "Failed.");
        }

        private static void ShouldAllowCommandsAfterInnerScopeDisposed()
        {
            using (TransactionScope outerscope = new TransactionScope(TransactionScopeOption.RequiresNew))
            {
                // This inner RequiresNew scope has its own transaction and is never completed, so
                // its insert rolls back. The later insert under the completed outer scope is the
                // single row expected.
                using (TransactionScope innerscope = new TransactionScope(TransactionScopeOption.RequiresNew))
                {
                    using (DbManager manager = new DbManager())
                    {
                        manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                    }
                }

                using (DbManager manager = new DbManager())
                {
                    manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                }

                outerscope.Complete();
            }

            Debug.Assert(TotalRows() == 1, "Failed.");
        }

        private static void ShouldDisposeTransactionConnectionOnComplete()
        {
            int disposeCount = 0;

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.RequiresNew))
            {
                using (DbManager manager = new DbManager())
                {
                    // Counts how often this manager raises ConnectionDisposed. The check expects
                    // exactly one raise across the insert, the using block's end and the commit.
                    manager.ConnectionDisposed += (sender, args) => disposeCount++;
                    manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                }

                trans.Complete();
            }

            Debug.Assert(disposeCount == 1, "Failed.");
        }

        private static void ShouldDisposeTransactionConnectionOnRollback()
        {
            int disposeCount = 0;

            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.RequiresNew))
            {
                using (DbManager manager = new DbManager())
                {
                    // Same count as the commit case, but the scope is disposed without Complete,
                    // so the rollback path must also raise the event exactly once.
                    manager.ConnectionDisposed += (sender, args) => disposeCount++;
                    manager.SetSpCommand("Transactions_Insert", "Alex", "Sample", "M").ExecuteNonQuery();
                }
            }

            Debug.Assert(disposeCount == 1, "Failed.");
        }

        private static void Cleanup()
        {
            using (DbManager manager = new DbManager())
            {
                // TRUNCATE removes every row regardless of any earlier check's outcome.
                manager.SetCommand(CommandType.Text, "TRUNCATE TABLE Transactions_Test")
                       .ExecuteNonQuery();
            }
        }

        private static void Complete()
        {
            using (DbManager manager = new DbManager())
            {
                manager.SetCommand(CommandType.Text, "DROP TABLE Transactions_Test")
                       .ExecuteNonQuery();

                manager.SetCommand(CommandType.Text, "DROP PROC Transactions_Insert")
                       .ExecuteNonQuery();
            }
        }

        private static int TotalRows()
        {
            using (DbManager manager = new DbManager())
            {
                // ExecuteScalar<int> returns the single COUNT(*) value as an int.
                return manager.SetCommand(CommandType.Text, "SELECT COUNT(*) FROM Transactions_Test")
                              .ExecuteScalar<int>();
            }
        }

        /// <summary>
        /// Splits the resource script into batches on lines that read "go" and executes each batch
        /// with its own DbManager. For example, "CREATE TABLE ...", "GO", "CREATE PROC ...", "GO"
        /// runs two batches. Lines after the final go line are never executed, so each batch must
        /// end with a go line.
        /// </summary>
        private static void Initialize()
        {
            using (StringReader reader = new StringReader(Resources.insttransactions))
            {
                StringBuilder batch = new StringBuilder();

                while (true)
                {
                    string line = reader.ReadLine();

                    if (line == null)
                    {
                        break;
                    }

                    // The go line is compared after lowercasing and trimming, so "GO" and " Go "
                    // also end a batch. The separator itself is never added to the batch text.
                    if (line.ToLower().Trim() == "go")
                    {
                        using (DbManager manager = new DbManager())
                        {
                            manager.SetCommand(CommandType.Text, batch.ToString())
                                .ExecuteNonQuery();
                        }

                        // A new builder is created so the next batch does not repeat statements
                        // that have already run.
                        batch = new StringBuilder();
                    }
                    else
                    {
                        // Each line is trimmed, and a newline is added back so consecutive
                        // statements stay on separate lines within the batch.
                        batch.Append(line.Trim());
                        batch.Append(Environment.NewLine);
                    }
                }
            }
        }
    }
}
