using Xunit;

// The parts keep static state (settings, table-setup caches) that the program uses from one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
