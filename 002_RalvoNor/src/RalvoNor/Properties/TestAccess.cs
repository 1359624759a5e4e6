// The suite's tests reach the plug-in's internal command classes (StepExportCmd, ProjectExportCmd …) directly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("QuavaNor.Tests")]
