using Xunit;

// The forms run on one Windows Forms thread at a time, and the controller stand-in holds one
// port, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
