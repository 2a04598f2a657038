/*
 * Plain holder for user feedback answers: a satisfaction score starting at zero, free-text answers
 * and contact details.
 */
namespace Ferret.Services.Status {
public class FeedbackData {

	public int Satisfaction { get; set; } = 0;
	public string Improvements { get; set; }
	public string Like { get; set; }
	public string Comments { get; set; }
	public string Name { get; set; }
	public string EmailAddress { get; set; }

}

}
