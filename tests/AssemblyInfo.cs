using Xunit;

// The programs keep their devices, threads and settings in static fields: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
