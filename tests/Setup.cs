using Xunit;

// The stand-in for the Unity engine keeps its state in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
