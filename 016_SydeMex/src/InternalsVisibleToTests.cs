// The tests (tests/Tests.csproj) reach the grid's pivot panels, pivot manager and spans.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
