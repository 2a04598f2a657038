/*
 * Declares a reminder page's trial length, remaining count and flags, the events it raises for
 * each action it offers, and a call to give it focus.
 */
namespace ZENVAREL.CoreInterface
{
  using ZENVAREL.Services;

  internal interface IReminderPage
  {
    int TrialLength { get; set; }
    int Remaining { get; set; }
    bool ExtendedTrial { get; set; }
    bool HasSignedUpForNewsletter { get; set; }

    event System.EventHandler EnterLicense;
    event System.EventHandler Continue;
    event System.EventHandler RequestTrialExtension;
    event System.EventHandler BuyNow;
    event System.EventHandler<EventValueArgs<Subscriber>> Subscribe;
    event System.EventHandler<EventValueArgs<System.Uri>> VisitWebsite;

    void SetFocus();
  }
}
