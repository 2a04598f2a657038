/*
 * Source labels and a length limit for newsletter sign-ups.
 */
namespace Ferret.Services.Newsletter {
public static class NewsletterConstants {

	public const int MaximumSourceLength = 50;

	/// <summary>
	/// Same text that ExtensionRequest passes as its source.
	/// </summary>
	public const string TrialExtension = "Trial Extension";

	public const string Application = "Application";
	public const string Trial = "Trial";
	public const string Website = "Website";
}

}
