using System;

namespace ZENVAREL.License
{
    /// <summary>
    /// The trial manager: gives the trial's lifetime and applies a trial extension code.
    /// </summary>
    public interface ILogManager
    {
        ILogLifetime GetResourceLifetimeService();

        /// <summary>
        /// Applies a trial extension code and returns a message for the user saying the outcome.
        /// </summary>
        string Update(string strCode);
    }

    /// <summary>
    /// The trial's lifetime. ToString gives the trial status text shown to the user.
    /// </summary>
    public interface ILogLifetime
    {
        /// <summary>Days left in the trial; int.MaxValue when not known.</summary>
        int Lifetime { get; }
        DateTimeOffset Installed { get; }
        DateTimeOffset Start { get; }
        DateTimeOffset End { get; }
    }
}
