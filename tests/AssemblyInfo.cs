using Xunit;

// The program's state is static (gSysPath, the licence values) and WinForms wants one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
