/*
 * Carries an email address, a first name and a last name as read-only data for subscription
 * events.
 */
using System;

namespace ZENVAREL.CoreInterface
{
    public class SubscriptionEventArgs : EventArgs
    {
        public string EmailAddress { get; private set; }

        public string FirstName { get; private set; }

        public string LastName { get; private set; }

        /// <summary>
        /// Values are stored exactly as given, with no null or format checks.
        /// </summary>
        public SubscriptionEventArgs(string strEmailAddress, string strFirstName, string strLastName)
        {
            EmailAddress = strEmailAddress;
            FirstName = strFirstName;
            LastName = strLastName;
        }
    }
}
