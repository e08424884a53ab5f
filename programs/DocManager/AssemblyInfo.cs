using System.Runtime.CompilerServices;

// The headless tests drive the program's own classes (tests/040_QuaneRenMP2003DocManager).
[assembly: InternalsVisibleTo("QuaneRen.Tests")]
