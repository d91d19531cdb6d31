using Xunit;

// The stand-in's world (objects, scenes, time) is one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
