// The simulators are separate programs on one X display: run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
