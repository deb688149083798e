using Xunit;

// The engine stand-in keeps one world in statics, as Unity does: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
