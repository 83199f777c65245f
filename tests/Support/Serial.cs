using Xunit;

// The WinForms tests (grid, chart, export) draw through libgdiplus, which crashes when two test
// classes draw at once; the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
