namespace Cpuss
{
    public class Process
    {
        private readonly ProcessData _data = new ProcessData();

        public int ArrivalTime { get; set; }
        public int BurstTime { get; set; }
        public int StartTime { get; set; }

        public ProcessData Data
        {
            get { return _data; }
        }
    }

    /// <summary>
    /// What a run records of a process: the CPU time given to it so far and, once it is complete,
    /// its completion and wait times.
    /// </summary>
    public class ProcessData
    {
        public int UtilizedCpuTime { get; set; }
        public int CompletionTime { get; set; }
        public int WaitTime { get; set; }
    }
}
