using System.Runtime.CompilerServices;

// The tests drive the start's own steps (options, local database check, admin and sign-in modes).
[assembly: InternalsVisibleTo("TM.Tests")]
