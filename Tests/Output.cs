using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a sample with the console captured, and returns what it printed as lines.
    /// </summary>
    public static class Output
    {
        public static string[] Of(Action sample)
        {
            var writer = new StringWriter();
            var console = Console.Out;
            Console.SetOut(writer);
            try
            {
                sample();
            }
            finally
            {
                Console.SetOut(console);
            }
            return writer.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        }
    }
}
