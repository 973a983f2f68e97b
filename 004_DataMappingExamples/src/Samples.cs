/*
 * Shows five ways to run a Person.Person query through DbManager and map the rows into PersonView.
 * They cover synchronous list and single-object reads, callback-based asynchronous reads with
 * Begin/End pairs, and a Task that wraps a Begin/End pair. Each sample prints selected fields to
 * the console.
 */
using System;
using Merlin.Core.Collections.Generic;
using Merlin.Data;

namespace DataMappingExamples {
    class Samples {

        /// <summary>
        /// Basic list example 
        /// </summary>
        public static void Sample01() {

            // The using block disposes the manager only after the rows are mapped and printed.
            using (var db = new DbManager()) {
                var people = db
                   .SetCommand("SELECT TOP 10 * FROM Person.Person")
                   .ExecuteList<PersonView>();

                people.ForEach(pv => Console.WriteLine("{0} {1} {2}", pv.Title, pv.FirstName, pv.LastName));
            }
        }

        public static void Sample02() {
            using (var db = new DbManager()) {

                var person = db
                    .SetCommand("SELECT TOP 1 * FROM Person.Person")
                    .ExecuteObject<PersonView>();

                Console.WriteLine("{0} {1} {2} {3}", person.Id, person.FirstName, person.LastName, person.ModifiedDate);

            }

        }

        public static void Sample03() {
            using (var db = new DbManager()) {
                db.SetCommand("SELECT TOP 10 * FROM Person.Person")
                    .BeginExecuteReader(ar => {
                        var people = DbManager.EndExecuteList<PersonView>(ar);
                        people.ForEach(p => Console.WriteLine("{0} {1}", p.FirstName, p.LastName));
                    });
            }
        }

        public static void Sample04() {
            using (var db = new DbManager()) {
                db.SetCommand("SELECT TOP 1 * FROM Person.Person")
                    .BeginExecuteReader(ar => {
                        var pv = DbManager.EndExecuteObject<PersonView>(ar);
                        Console.WriteLine("{0} {1} {2} {3}", pv.Id, pv.FirstName, pv.LastName, pv.ModifiedDate);
                    });
            }
        }

        public static void Sample05() {

            // FromAsync pairs the Begin call's IAsyncResult with EndExecuteObject, so the task's
            // result is the mapped PersonView. The WAITFOR makes the server wait five seconds
            // before it returns the row.
            var task =
                System.Threading.Tasks.Task<PersonView>.Factory.FromAsync(
                    new DbManager()
                    .SetCommand("WAITFOR DELAY '00:00:05';SELECT TOP 1 * FROM Person.Person")
                    .BeginExecuteReader(null),
                    DbManager.EndExecuteObject<PersonView>);


            task.ContinueWith(pv => {
                Console.WriteLine("{0} {1} {2} {3}", pv.Result.Id, pv.Result.FirstName, pv.Result.LastName, pv.Result.ModifiedDate);
                Console.WriteLine("Asynchronous execution complete.");
            });

            // This prints at once, before the delayed continuation writes the row, because
            // Sample05 returns without waiting on the task.
            Console.WriteLine("Don't press any key yet!");
        }

    }
}
