using Xunit;

// The coil library keeps its unit system and licence key in static state: run tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
