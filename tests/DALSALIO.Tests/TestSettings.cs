using Xunit;

// The plug-ins keep one model and one document each, as their hosts do: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
