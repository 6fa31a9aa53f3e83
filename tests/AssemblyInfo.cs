using Xunit;

// The historian stand-in keeps one in-process store, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
