/*
 * Runs queries and a stored procedure through DbManager, both synchronously and asynchronously,
 * and prints columns from each returned row. Every sample builds a command with SetCommand or
 * SetSpCommand, executes it and reads rows from a reader disposed by a using block. The
 * asynchronous samples pair BeginExecuteReader with the static DbManager.EndExecuteReader in one
 * of three ways: in a callback, after polling IsCompleted, or wrapped in a Task. Samples 01 and 02
 * subscribe OnConnectionStateChange so that connection state changes are printed.
 */
using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Merlin.Data;

namespace DataAccessExamples {
    static class Samples {
        public static void Sample01() {
            using (var mgr = new DbManager()) {
                mgr.ConnectionStateChange += OnConnectionStateChange;
                // With CommandBehavior.CloseConnection, disposing the reader also closes its
                // connection.
                using (var reader = mgr.SetCommand("SELECT TOP 1 * FROM Person.Person")
                                       .ExecuteReader(CommandBehavior.CloseConnection)
                ) {
                    // TOP 1 yields at most one row, so this prints zero or one line.
                    while (reader.Read())
                        Console.WriteLine("{0} {1} {2}",
                                          reader["BusinessEntityID"],
                                          reader["FirstName"],
                                          reader["LastName"]);
                }
            }
        }

        public static void Sample02() {
            using (var mgr = new DbManager()) {
                mgr.ConnectionStateChange += OnConnectionStateChange;
                // The lambda is the completion callback; it hands its async result to the static
                // EndExecuteReader to get the reader.
                mgr.SetCommand("SELECT TOP 5 * FROM Person.Person")
                   .BeginExecuteReader(
                        ar => {
                            using (var reader = DbManager.EndExecuteReader(ar)) {
                                while (reader.Read())
                                    Console.WriteLine("{0} {1} {2}",
                                                      reader["BusinessEntityID"],
                                                      reader["FirstName"],
                                                      reader["LastName"]);
                            }
                        }
                   );
            }
        }

        public static void Sample03() {
            using (var mgr = new DbManager()) {
                // With CommandBehavior.Default, disposing the reader leaves the connection open,
                // unlike Sample01.
                using (var reader = mgr.SetSpCommand("uspGetEmployeeManagers", 2)
                                       .ExecuteReader(CommandBehavior.Default)
                ) {
                    while (reader.Read())
                        Console.WriteLine("{0} {1} {2}",
                                          reader["BusinessEntityID"],
                                          reader["FirstName"],
                                          reader["LastName"]);
                }
            }
        }

        public static void Sample04() {
            using (var mgr = new DbManager()) {
                // Same callback pattern as Sample02, but it runs the stored procedure with 4 and
                // has no state-change handler.
                mgr.SetSpCommand("uspGetEmployeeManagers", 4)
                   .BeginExecuteReader(
                    ar =>
                       {
                           using (var reader = DbManager.EndExecuteReader(ar)) {
                               while (reader.Read())
                                   Console.WriteLine("{0} {1} {2}",
                                                     reader["BusinessEntityID"],
                                                     reader["FirstName"],
                                                     reader["LastName"]);
                           }
                       }
                );
            }
        }

        public static void Sample05() {
            using (var mgr = new DbManager()) {
                using (var reader = mgr.SetCommand("SELECT * FROM Production.Product")
                                       .ExecuteReader(CommandBehavior.Default)
                ) {
                    while (reader.Read())
                        Console.WriteLine("{0} {1}",
                                          reader["Name"],
                                          reader["ProductNumber"]);
                }
            }
        }

        public static void Sample06() {
            using (var mgr = new DbManager()) {
                // WAITFOR DELAY holds the SELECT for five seconds, which gives the polling loop
                // below time to run.
                var res = mgr.SetCommand("WAITFOR DELAY '00:00:05';SELECT TOP 1 * FROM Person.Person")
                             .BeginExecuteReader(null);
                // Polling every 100 ms over the five-second delay prints roughly 50 Sleeping lines
                // before the reader is collected.
                while (!res.IsCompleted) {
                    Thread.Sleep(100);
                    Console.WriteLine("Sleeping...");
                }
                using (var reader = DbManager.EndExecuteReader(res)) {
                    while (reader.Read())
                        Console.WriteLine("{0} {1} {2}",
                                          reader["BusinessEntityID"],
                                          reader["FirstName"],
                                          reader["LastName"]);
                }
            }
        }

        public static void Sample07() {
            // FromAsync wraps the already-started operation in a task whose result comes from
            // EndExecuteReader.
            var task = Task<IDataReader>.Factory.FromAsync(
                (new DbManager()).SetCommand("WAITFOR DELAY '00:00:05';SELECT TOP 1 * FROM Person.Person")
                                 .BeginExecuteReader(null), DbManager.EndExecuteReader);
            // The continuation runs once the task finishes; if the query failed, task.Result
            // throws an AggregateException here.
            task.ContinueWith(
                t => {
                    using (var reader = task.Result) {
                        while (reader.Read())
                            Console.WriteLine("{0} {1} {2}",
                                              reader["BusinessEntityID"],
                                              reader["FirstName"],
                                              reader["LastName"]);
                    }
                    Console.WriteLine("Asynchronous execution complete.");
                }
            );
            // This prints before the rows do, because the method returns at once and the
            // continuation runs later.
            Console.WriteLine("Don't press any key yet!");
        }

        /// <summary>
        /// Prints the new ConnectionState, such as Open or Closed.
        /// </summary>
        private static void OnConnectionStateChange(object sender, StateChangeEventArgs e) {
            Console.WriteLine(e.CurrentState);
        }
    }
}
