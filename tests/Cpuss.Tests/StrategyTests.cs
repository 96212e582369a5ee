/*
 * Runs the Fcfs and Sjf strategies over small fixed loads. The tests check per-process wait and
 * start times, the average wait, the final clock and the throughput windows. Load returns new
 * Process objects on each call, because a run writes its results into them. Run wraps a Runner and
 * returns it once the strategy has finished.
 */
using System.Linq;
using Cpuss.Strategies;
using Xunit;

namespace Cpuss.Tests
{
    public class StrategyTests
    {
        // P1 arrives 0, burst 8; P2 arrives 1, burst 4; P3 arrives 2, burst 2.
        private static Process[] Load()
        {
            return new[]
            {
                new Process { ArrivalTime = 0, BurstTime = 8 },
                new Process { ArrivalTime = 1, BurstTime = 4 },
                new Process { ArrivalTime = 2, BurstTime = 2 }
            };
        }

        private static Runner Run(Process[] load, IStrategy strategy)
        {
            var runner = new Runner(load, strategy);
            runner.Run();
            return runner;
        }

        [Fact]
        public void FcfsRunsTheProcessesInArrivalOrder()
        {
            var load = Load();
            var runner = Run(load, new Fcfs());

            // Fcfs runs P1 from 0 to 8, P2 from 8 to 12 (waiting 12-1-4=7) and P3 from 12 to 14
            // (waiting 14-2-2=10), so the average is 17/3.
            Assert.Equal(new[] { 0, 7, 10 }, load.Select(x => x.Data.WaitTime));
            Assert.Equal(17.0 / 3, runner.AverageWaitTime, 10);
        }

        [Fact]
        public void SjfPreemptsForTheLeastRemainingBurstTime()
        {
            var load = Load();
            var runner = Run(load, new Sjf());

            // Sjf runs P1 from 0 to 1. At time 1, P2 has 4 left against P1's 7, so P2 runs. At
            // time 2, P3 has 2 left against P2's 3, so P3 runs from 2 to 4 and waits 0. P2 then
            // ends at 7 (waiting 2), and P1 ends at 14 (waiting 6).
            Assert.Equal(new[] { 6, 2, 0 }, load.Select(x => x.Data.WaitTime));
            Assert.Equal(new[] { 0, 1, 2 }, load.Select(x => x.StartTime));
            Assert.Equal(8.0 / 3, runner.AverageWaitTime, 10);
        }

        [Theory]
        [InlineData(typeof(Fcfs))]
        [InlineData(typeof(Sjf))]
        public void AProcessArrivingAtAnIdleCpuStartsAtItsArrival(System.Type strategy)
        {
            var late = new Process { ArrivalTime = 10, BurstTime = 3 };
            var runner = Run(new[] { new Process { ArrivalTime = 2, BurstTime = 2 }, late },
                             (IStrategy)System.Activator.CreateInstance(strategy));

            // The first process ends at 4, the idle clock jumps to 10, and the late process runs
            // from 10 to 13 with no wait.
            Assert.Equal(10, late.StartTime);
            Assert.Equal(0, late.Data.WaitTime);
            Assert.Equal(13, runner.Time);
        }

        [Fact]
        public void ThroughputCountsTheCompletionsOfEachWindow()
        {
            // Fcfs completes at 8, 12 and 14; Sjf at 4, 7 and 14.
            Assert.Equal(new[] { 5, 0, 10, 1, 15, 2 },
                         Run(Load(), new Fcfs()).Throughput(5).SelectMany(x => new[] { x.First, x.Second }));
            // Time ends at 14 in both cases. With a window of 5, the ends are 5, 10 and 15, and 20
            // stops because 15 is not below 14. With a window of 7, the windows (0,7] and (7,14]
            // hold 4 and 7, and then 14.
            Assert.Equal(new[] { 7, 2, 14, 1 },
                         Run(Load(), new Sjf()).Throughput(7).SelectMany(x => new[] { x.First, x.Second }));
            // A zero window is rejected before any windows are counted.
            Assert.Throws<System.ArgumentOutOfRangeException>(() => Run(Load(), new Fcfs()).Throughput(0));
        }
    }
}
