// The tests (tests/Tests.csproj) drive both programs' forms through their controls and menus.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
