/*
 * Runs only the first sample, then waits for a key so the console stays open.
 */
namespace BindingListViewExamples
{
    internal class Program
    {
        private static void Main()
        {
            Samples.Sample01();
            System.Console.WriteLine("Press any key to exit.");
            System.Console.ReadKey();
        }
    }
}
