using Xunit;

// The game runs on one thread, as in Unity: tests share the engine stand-in's frame loop.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
