/*
 * Runs the first data sample, then waits for a key before exiting.
 */
using System;

namespace DataAccessExamples {
    class Program {
        static void Main() {
            Samples.Sample01();
            Console.WriteLine("Press any key to exit.");
            Console.ReadKey();
        }
    }
}
