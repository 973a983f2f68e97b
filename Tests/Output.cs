using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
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
            return Until(sample, null);
        }

        /// <summary>
        /// For a sample that prints in the background: waits until its output holds the last line
        /// expected, for 30 seconds at most; with no line given it does not wait.
        /// </summary>
        public static string[] Until(Action sample, string last)
        {
            var writer = new StringWriter();
            var console = Console.Out;
            var synchronized = TextWriter.Synchronized(writer);
            Console.SetOut(synchronized);
            try
            {
                sample();
                var waited = Stopwatch.StartNew();
                while (last != null && !Lines(writer, synchronized).Contains(last) && waited.Elapsed < TimeSpan.FromSeconds(30))
                    Thread.Sleep(50);
                return Lines(writer, synchronized);
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        /// <summary>
        /// The synchronized writer locks itself while it writes, so holding its lock reads a
        /// whole line at a time.
        /// </summary>
        private static string[] Lines(StringWriter writer, object writing)
        {
            lock (writing)
                return writer.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        }
    }
}
