using Xunit;

// The engine stand-in keeps one scene, one clock and one PlayerPrefs store per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
