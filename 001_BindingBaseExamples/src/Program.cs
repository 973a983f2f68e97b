/*
 * Runs the first sample, then waits for a key so the console output stays visible.
 */
using System;

namespace BindingBaseExamples
{
    class Program
    {
        static void Main()
        {
            Samples.Sample01();

            Console.WriteLine("Press any key to exit.");
            Console.ReadKey();
        }
    }
}
