/*
 * The entry point runs only the Sample01 benchmark.
 */
namespace MerlinversusEF
{
    class Program
    {
        private static void Main()
        {
            Samples.Sample01();
        }
    }
}
