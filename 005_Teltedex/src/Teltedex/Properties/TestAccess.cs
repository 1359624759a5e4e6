// The suite's tests reach the tool's internal entry points (Tool, Settings) directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("QuavaNor.Tests")]
