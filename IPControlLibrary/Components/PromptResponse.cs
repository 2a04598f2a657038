namespace IPControlLibrary.Components
{
    /// <summary>
    /// The user's answer to a prompt.
    /// </summary>
    public enum PromptResponse
    {
        Yes,
        No
    }
}
