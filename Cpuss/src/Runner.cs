using System;
using System.Collections.Generic;
using System.Linq;

namespace Cpuss
{
    /// <summary>
    /// Runs a strategy over a process load, one time unit of CPU at a time.
    /// </summary>
    public class Runner
    {
        private readonly List<Process> _processLoad;
        private readonly IStrategy _strategy;

        public Runner(IEnumerable<Process> processLoad, IStrategy strategy)
        {
            _processLoad = new List<Process>(processLoad);
            _strategy = strategy;
        }

        public IEnumerable<Process> ProcessLoad
        {
            get { return _processLoad; }
        }

        public int Time { get; private set; }

        public double AverageWaitTime
        {
            get { return _processLoad.Average(x => x.Data.WaitTime); }
        }

        public void Run()
        {
            _strategy.Execute(this);
        }

        public void UtilizeCpu(Process process)
        {
            process.Data.UtilizedCpuTime++;
            Time++;
        }

        /// <summary>
        /// When the process arrives later than the current time, the CPU is idle until then.
        /// </summary>
        public void SkipIdleCpuTime(Process process)
        {
            if (process.ArrivalTime > Time)
                Time = process.ArrivalTime;
        }

        /// <summary>
        /// No process has arrived yet: the CPU is idle until the next arrival.
        /// </summary>
        public void SkipIdleCpuTime()
        {
            Time = _processLoad.Where(x => x.ArrivalTime > Time).Min(x => x.ArrivalTime);
        }

        /// <summary>
        /// The process is complete at the current time.
        /// </summary>
        public void LogProcessMetrics(Process process)
        {
            process.Data.CompletionTime = Time;
            process.Data.WaitTime = Time - process.ArrivalTime - process.BurstTime;
        }

        /// <summary>
        /// The number of processes completed in each window of <paramref name="window"/> time units
        /// up to the end of the run; First is the end of the window, Second the count.
        /// </summary>
        public Pairs Throughput(int window)
        {
            if (window < 1)
                throw new ArgumentOutOfRangeException("window");

            var throughput = new Pairs();
            for (var end = window; end - window < Time; end += window)
                throughput.Add(new Pair
                {
                    First = end,
                    Second = _processLoad.Count(x => x.Data.CompletionTime > end - window && x.Data.CompletionTime <= end)
                });
            return throughput;
        }
    }
}
