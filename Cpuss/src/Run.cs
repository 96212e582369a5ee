namespace Cpuss
{
    public partial class Run
    {
        /// <summary>
        /// The run's throughput per window; not stored in the database.
        /// </summary>
        public Pairs Throughput { get; set; }
    }
}
