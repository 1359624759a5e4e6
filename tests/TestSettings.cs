using Xunit;

// The host stand-in, the shell and the kernel's configuration are process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
