/*
 * Declares file prompt kinds and the answers to a save-changes query, where Save and Discard alias
 * the first two answers.
 */
namespace ZENVAREL.Project
{
	#pragma warning disable CA1717 // Only FlagsAttribute enums should have plural names
	public enum PromptType
	#pragma warning restore CA1717
	{
		Open,

		Save,
	}

	public enum QueryResult
	{
		SaveChanges,
		DontSaveChanges,
		Cancel,
		Save = SaveChanges,
		Discard = DontSaveChanges,
	}
}
