using System.Runtime.CompilerServices;

// The tests drive the chart analysis (AnalyseTachoChart, internal) as the chart forms do.
[assembly: InternalsVisibleTo("TM.Tests")]
