namespace Cpuss.Strategies
{
    using System.Linq;
    using System.Collections.Generic;

    /// <summary>
    /// First-Come-First-Served (FCFS) Scheduling.
    /// </summary>
    public sealed class Fcfs : IStrategy
    {
        /// <summary>
        /// Executes the strategy on the provided <paramref name="runner"/>.
        /// </summary>
        /// <param name="runner">The arguments used for executing the strategy.</param>
        public void Execute(Runner runner)
        {
            // Queue up the processes ordered by arrival time, starting with the one arriving first.
            var processes = new Queue<Process>(runner.ProcessLoad.OrderBy(x => x.ArrivalTime));

            // As long as more processes remain to be executed ...
            while (processes.Count > 0)
            {
                // Take the first out.
                var process = processes.Dequeue();

                // When the next process is arriving later then the current runner time, skip the idle time.
                runner.SkipIdleCpuTime(process);

                // Start it and ...
                process.StartTime = runner.Time;

                // Until it is complete ...
                while (process.Data.UtilizedCpuTime < process.BurstTime)
                {
                    // ... execute the process for 1 timeCount.
                    runner.UtilizeCpu(process);
                }

                // Finally take the process metrics after last CPU utilization.
                runner.LogProcessMetrics(process);
            }
        }
    }
}
