namespace Cpuss
{
    /// <summary>
    /// A scheduling strategy, which a <see cref="Runner"/> executes over its process load.
    /// </summary>
    public interface IStrategy
    {
        void Execute(Runner runner);
    }
}
