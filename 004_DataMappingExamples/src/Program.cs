/*
 * Runs the first data-mapping sample, then waits for a keypress before exiting.
 */
using System;

namespace DataMappingExamples
{
    class Program
    {
        static void Main() {
            Samples.Sample01();
            Console.WriteLine("Press any key to exit.");
            Console.ReadKey();
        }
    }
}
