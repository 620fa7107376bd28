namespace EeSilent
{
    /// <summary>
    /// Shared constants imported with <c>using static EeSilent.Program</c> (fmBar.14.cs).
    /// </summary>
    static class Program
    {
        /// <summary>Channel number meaning the master volume ("minus 1"), as fmBarEach.ciMaster.</summary>
        internal const int M1MasterChan = -1;
    }

    // Only the target of `using static EeSilent.fmInfo` (fmBar.14.cs); no member is used.
    static class fmInfo
    {
    }
}
