/*
 * Builds a license summary from a native license record: two stored int dates become nullable
 * DateTime values and one bit of a flags word becomes the subscription flag. The parameterless
 * constructor leaves both dates null and the flag false.
 */
using System;
using System.Runtime.InteropServices;
using LicenseHelpers;

namespace CentralServer
{
    public class LicenseInfo
    {
        private DateTime? _expirationDate;

        private DateTime? _endOfSupportDate;

        private bool _isSubscriptionEnabled;

        internal unsafe LicenseInfo(CSimpleLicenseData* SimpleLicenseData)
        {
            // A stored value of 0 or less means no expiration date, and ExpirationDate stays null.
            int expiration_date = *(int*)((long)SimpleLicenseData + 36L);
            if (expiration_date > 0)
            {
                // The stored value goes through Module1.izg before DateTime.FromOADate treats the
                // result as an OLE Automation date.
                DateTime value = DateTime.FromOADate(Module1.izg(expiration_date));
                _expirationDate = new DateTime?(value);
            }
            // Subscription is bit 14 of the int at offset 28: a word of 0x4000 gives 1 and true,
            // while 0x3FFF gives 0 and false.
            byte subscriptionBit = (byte)(*(int*)((long)SimpleLicenseData + 28L) >> 14 & 1);
            bool isSubscription = subscriptionBit != 0;
            _isSubscriptionEnabled = isSubscription;
                // Same rule as the expiration date: a non-positive value leaves EndOfSupportDate
                // null.
                int end_of_support_date = *(int*)((long)SimpleLicenseData + 40L);
            if (end_of_support_date > 0)
            {
                DateTime value2 = DateTime.FromOADate(Module1.izg(end_of_support_date));
                _endOfSupportDate = new DateTime?(value2);
            }
        }

        public DateTime? ExpirationDate
        {
            get
            {
                return _expirationDate;
            }
            set
            {
                _expirationDate = value;
            }
        }

        public DateTime? EndOfSupportDate
        {
            get
            {
                return _endOfSupportDate;
            }
            set
            {
                _endOfSupportDate = value;
            }
        }

        public bool IsSubscriptionEnabled { 
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _isSubscriptionEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _isSubscriptionEnabled = value;
            }
        }

        public LicenseInfo()
        {
        }
    }
}
