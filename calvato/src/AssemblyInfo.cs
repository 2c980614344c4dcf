using System.Runtime.CompilerServices;

// The tests drive the program's internal joins (basket items, designer projects, price rules).
[assembly: InternalsVisibleTo("calvato.Tests")]
