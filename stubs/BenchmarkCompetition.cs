// Stand-in for the old BenchmarkDotNet API that 005 calls (no served version of that package has
// BenchmarkCompetition): each task runs once to warm up, then is timed over repeated runs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace BenchmarkDotNet
{
    public class BenchmarkCompetition
    {
        private const int Runs = 10;
        private readonly List<KeyValuePair<string, Action>> _tasks = new List<KeyValuePair<string, Action>>();

        public void AddTask(string name, Action action)
        {
            _tasks.Add(new KeyValuePair<string, Action>(name, action));
        }

        public void Run()
        {
            foreach (var task in _tasks)
            {
                task.Value();
                var times = Enumerable.Range(0, Runs).Select(run =>
                {
                    var watch = Stopwatch.StartNew();
                    task.Value();
                    return watch.Elapsed.TotalMilliseconds;
                }).ToList();
                Console.WriteLine("{0}: {1:0.00} ms on average over {2} runs (min {3:0.00} ms, max {4:0.00} ms)",
                    task.Key, times.Average(), Runs, times.Min(), times.Max());
            }
        }
    }
}
