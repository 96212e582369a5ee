namespace Cpuss.Strategies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Shortest-Job-First (SJF) Scheduling.
    /// </summary>
    public sealed class Sjf : IStrategy
    {
        /// <summary>
        /// Executes the strategy on the provided <paramref name="runner"/>.
        /// </summary>
        /// <param name="runner">The arguments used for executing the strategy.</param>
        public void Execute(Runner runner)
        {
            var processes = new List<Process>(runner.ProcessLoad);

            // As long as more processes remain to be executed ...
            while (processes.Count > 0)
            {
                try
                {
                    // ... get the process, that ...
                    // ... are arrived ...
                    // ... by remaining burst time (which can only changed by the next loop iteration) ...
                    var process = processes.Where(x => x.ArrivalTime <= runner.Time)
                                           .OrderBy(x => x.BurstTime - x.Data.UtilizedCpuTime)
                                           .First();

                    // First execution of that process?
                    if (process.Data.UtilizedCpuTime == 0)
                    {
                        // Start it.
                        process.StartTime = runner.Time;
                    }

                    // Execute the process for 1 unit timeCount.
                    runner.UtilizeCpu(process);

                    // Check whether it is complete, then ...
                    if (process.BurstTime - process.Data.UtilizedCpuTime == 0)
                    {
                        // ... finalize it and ...
                        runner.LogProcessMetrics(process);

                        // ... remove it.
                        processes.Remove(process);
                    }
                }
                catch (InvalidOperationException)
                {
                    // In case of a processLoad gap, no process is available until runner.Time and count remains unchanged.
                    // Skip the CPU idle time.
                    runner.SkipIdleCpuTime();
                }
            }
        }
    }
}
