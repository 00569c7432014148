global using Xunit;

// HandlePolicyResponse keeps its turnover in a static field, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
