using System;

namespace CentralServer
{
    /// <summary>
    /// Server user policies
    /// </summary>
    public unsafe class ServerUserPolicies
    {
        /// <summary>
        /// Min password length in
        /// characters. 0 - means no limit
        /// </summary>
        public int MinPasswordLength { get; set; }
        /// <summary>
        /// Minimum number of digits a password must contain.
        /// </summary>
        public int MinDigitsInPassword { get; set; }
        /// <summary>
        /// MinSymbolsInPassword
        /// </summary>
        public int MinSymbolsInPassword { get; set; }
        /// <summary>
        /// Min uppercase letters in password
        /// </summary>
        public int MinUppercaseLettersInPassword { get; set; }
        /// <summary>
        /// Min lowercase letters in password
        /// </summary>
        public int MinLowercaseLettersInPassword { get; set; }
        /// <summary>
        /// Min days between password change
        /// </summary>
        public int MinDaysBetweenPasswordChange { get; set; }
        /// <summary>
        /// Password expiration period in days.
        /// 0 - no expiration
        /// </summary>
        public int PasswordExpirationPeriod { get; set; }
        /// <summary>
        /// Days before password expiration
        /// warning is shown to the user.
        /// 1 - display warning when password needs
        /// to be changed; 2, ..., N - display warning
        /// for 2, ..., N days before expiration
        /// </summary>
        public int DaysBeforePasswordExpirationWarning { get; set; }
        /// <summary>
        /// Number of previous password to remember.
        /// 0 - unlimited, negative value for NO USER FLAG
        /// </summary>
        public int NumberPreviousPasswordsToRemember { get; set; }
        /// <summary>
        /// Limit login retries before locking out the account for
        /// the configured amount of time, 0 - no limit
        /// </summary>
        public int MaxLoginRetriesBeforeLockingOutAccount { get; set; }
        /// <summary>
        /// Time in seconds for account lock
        /// </summary>
        public int AccountLockTime { get; set; }
        /// <summary>
        /// Number of simultanious user logins. 0 means no limit. Negative value for NO USER FLAG.
        /// </summary>
        public int NumberOfMultipleLogins { get; set; }
        /// <summary>
        /// Security management option bits, stored natively as an unsigned 32-bit value.
        /// </summary>
        public UserManagementConfigurationFlags UserManagementConfigurationFlags { get; set; }

        /// <summary>
        /// From unmanaged data
        /// </summary>
        internal ServerUserPolicies(CServerUserPoliciesData* d)
        {
            // Native fields are unsigned; values above Int32.MaxValue come out negative, which is
            // how the NO USER FLAG negatives stay intact on the round trip.
            MinPasswordLength = (int)d->minPasswordLength;
            MinDigitsInPassword = (int)d->minDigitsInPassword;
            MinSymbolsInPassword = (int)d->minSymbolsInPassword;
            MinUppercaseLettersInPassword = (int)d->minUppercaseLettersInPassword;
            MinLowercaseLettersInPassword = (int)d->minLowercaseLettersInPassword;
            MinDaysBetweenPasswordChange = (int)d->minDaysBetweenPasswordChange;
            PasswordExpirationPeriod = (int)d->passwordExpirationPeriod;
            DaysBeforePasswordExpirationWarning = (int)d->daysBeforePasswordExpirationWarning;
            NumberPreviousPasswordsToRemember = (int)d->numberPreviousPasswordsToRemember;
            MaxLoginRetriesBeforeLockingOutAccount = (int)d->maxLoginRetriesBeforeLockingOutAccount;
            AccountLockTime = (int)d->accountLockTime;
            NumberOfMultipleLogins = (int)d->numberOfMultipleLogins;
            UserManagementConfigurationFlags = (UserManagementConfigurationFlags)d->userSecurityManagementConfigFlags;
        }

        public ServerUserPolicies()
        {
        }

        /// <summary>
        /// Fill in unmanaged data
        /// </summary>
        internal void Fill(CServerUserPoliciesData* d)
        {
            // Negative values wrap to large unsigned numbers, so -1 is stored as 0xFFFFFFFF and
            // reads back as -1.
            d->minPasswordLength = (UInt32)MinPasswordLength;
            d->minDigitsInPassword = (UInt32)MinDigitsInPassword;
            d->minSymbolsInPassword = (UInt32)MinSymbolsInPassword;
            d->minUppercaseLettersInPassword = (UInt32)MinUppercaseLettersInPassword;
            d->minLowercaseLettersInPassword = (UInt32)MinLowercaseLettersInPassword;
            d->minDaysBetweenPasswordChange = (UInt32)MinDaysBetweenPasswordChange;
            d->passwordExpirationPeriod = (UInt32)PasswordExpirationPeriod;
            d->daysBeforePasswordExpirationWarning = (UInt32)DaysBeforePasswordExpirationWarning;
            d->numberPreviousPasswordsToRemember = (UInt32)NumberPreviousPasswordsToRemember;
            d->maxLoginRetriesBeforeLockingOutAccount = (UInt32)MaxLoginRetriesBeforeLockingOutAccount;
            d->accountLockTime = (UInt32)AccountLockTime;
            d->numberOfMultipleLogins = (UInt32)NumberOfMultipleLogins;
            d->userSecurityManagementConfigFlags = (UInt32)UserManagementConfigurationFlags;
        }
    }
}
