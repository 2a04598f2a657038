namespace ZENVAREL.Programmers.Test
{
    /// <summary>
    /// The result of one test, and of the whole set.
    /// </summary>
    public enum TestResult
    {
        Unknown,
        Pass,
        Fail
    }

    /// <summary>
    /// What a test step shows.
    /// </summary>
    public enum TestState
    {
        Ready,
        Pass,
        Fail,
        TimeOut,
        StartMessageFailed
    }
}
