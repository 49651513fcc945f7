// The test classes each start ./start.sh, which builds the web application: one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
