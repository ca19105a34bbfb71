using Xunit;

// The tests share the program's static session (drarolorLogin) and one database, so they run one
// at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
