/*
 * Repeats one strategy over fresh random process loads. For each of Repeat iterations, Execute
 * builds a load of Small, Medium and Large processes, runs it through a new Runner and appends a
 * Run holding the counts, the average wait time and the throughput per Window. A single shared
 * Random draws both burst and arrival times, and the runs build up in one list that callers read
 * through Runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpuss
{
    /// <summary>
    /// Runs a strategy over a number of random process loads of the same size.
    /// </summary>
    public class RepeatRunner
    {
        /// <summary>
        /// One generator serves every draw, so successive loads differ from each other.
        /// </summary>
        private readonly Random _random = new Random();
        private readonly List<Run> _runs = new List<Run>();

        public RepeatRunner(int small, int medium, int large, IStrategy strategy, int repeat, int window)
        {
            // At least one process is needed because Runner.AverageWaitTime averages over the
            // load, and Average throws on an empty sequence.
            if (small + medium + large < 1)
                throw new ArgumentException("A run needs at least one process.");
            if (repeat < 1)
                throw new ArgumentOutOfRangeException("repeat");

            Small = small;
            Medium = medium;
            Large = large;
            Strategy = strategy;
            Repeat = repeat;
            // Window is not checked here; a window below 1 only fails later, in Runner.Throughput,
            // after the simulation has already run.
            Window = window;
        }

        public int Small { get; private set; }
        public int Medium { get; private set; }
        public int Large { get; private set; }
        public IStrategy Strategy { get; private set; }
        public int Repeat { get; private set; }
        public int Window { get; private set; }

        public IList<Run> Runs
        {
            get { return _runs; }
        }

        public void Execute()
        {
            // New runs are appended, and the list is never cleared, so every call of Execute adds
            // Repeat more entries.
            for (var i = 0; i < Repeat; ++i)
            {
                var runner = new Runner(CreateProcessLoad(), Strategy);
                runner.Run();
                _runs.Add(new Run
                {
                    Id = Guid.NewGuid(),
                    ProcessCount = Small + Medium + Large,
                    SmallProcessCount = Small,
                    MediumProcessCount = Medium,
                    LargeProcessCount = Large,
                    AverageWaitTime = runner.AverageWaitTime,
                    Strategy = Strategy.GetType().Name,
                    Throughput = runner.Throughput(Window)
                });
            }
        }

        /// <summary>
        /// Small processes take 1 to 9 time units, medium 10 to 49, large 50 to 99; they arrive at
        /// random within the time that all of them need together.
        /// </summary>
        private List<Process> CreateProcessLoad()
        {
            var load = new List<Process>();
            // Processes go into the list small first, then medium, then large; arrival order comes
            // only from the times drawn below.
            AddProcesses(load, Small, 1, 10);
            AddProcesses(load, Medium, 10, 50);
            AddProcesses(load, Large, 50, 100);

            // Every burst is at least 1, so the total is positive; for example, bursts of 3, 20
            // and 60 give 83, and Next then draws each arrival time from 0 to 82.
            var totalBurstTime = load.Sum(x => x.BurstTime);
            foreach (var process in load)
                process.ArrivalTime = _random.Next(totalBurstTime);
            return load;
        }

        private void AddProcesses(List<Process> load, int count, int minBurstTime, int maxBurstTime)
        {
            for (var i = 0; i < count; ++i)
                load.Add(new Process { BurstTime = _random.Next(minBurstTime, maxBurstTime) });
        }
    }
}
