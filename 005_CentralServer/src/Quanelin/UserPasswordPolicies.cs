/*
 * Holds the password rules a user's new password must meet (minimum length and minimum counts of
 * digits, symbols, uppercase and lowercase letters) plus one policy flag, all copied from a native
 * policy struct.
 */
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Security.Cryptography;

using Microsoft.Win32;

using Quanelin.DomainResources;
using VMS.Shared;
using CentralServer;
using Srv;
using ClientSessions;

using System.Windows;

using System.Runtime.CompilerServices;

namespace Quanelin
{
    public class UserPasswordPolicies
    {
        int _minPasswordLength;
        int _minDigitsInPassword;
        int _minSymbolsInPassword;
        int _minUpperCaseInPassword;
        int _minLowerCaseInPassword;
        bool _changeRequired;
        /// <summary>
        /// Counts both Unicode symbol and punctuation characters as symbols. For example, '$' and
        /// '!' both return true, while a letter or a digit returns false.
        /// </summary>
        private static bool IsSymbol([param: MarshalAs(UnmanagedType.U2)] char c)
        {
            bool flag = char.IsSymbol(c) || char.IsPunctuation(c);
            return flag;
        }

        public int MinPasswordLength
        {
            get
            {
                return _minPasswordLength;
            }
            set
            {
                _minPasswordLength = value;
            }
        }

        public int MinDigitsInPassword
        {
            get
            {
                return _minDigitsInPassword;
            }
            set
            {
                _minDigitsInPassword = value;
            }
        }

        public int MinSymbolsInPassword
        {
            get
            {
                return _minSymbolsInPassword;
            }
            set
            {
                _minSymbolsInPassword = value;
            }
        }
        public int MinUppercaseLettersInPassword
        {
            get
            {
                return _minUpperCaseInPassword;
            }
            set
            {
                _minUpperCaseInPassword = value;
            }
        }
        public int MinLowercaseLettersInPassword
        {
            get
            {
                return _minLowerCaseInPassword;
            }
            set
            {
                _minLowerCaseInPassword = value;
            }
        }

        /// <summary>
        /// Returns the flag that the native constructor takes from bit value 2 of Policies.
        /// </summary>
        public bool UserCannotChangePassword
        {
            get
            {
                return _changeRequired;
            }
            set
            {
                _changeRequired = value;
            }
        }
        internal unsafe UserPasswordPolicies(ClientSessions.CUserPasswordPolicies* d)
        {
            _minPasswordLength = d->MinPasswordLength1;
            _minDigitsInPassword = d->MinDigitsInPassword;
            _minSymbolsInPassword = d->MinSymbolsInPassword;
            _minUpperCaseInPassword = d->MinUpperCaseInPassword;
            _minLowerCaseInPassword = d->MinLowerCaseInPassword;
            // Only the bit with value 2 matters here. For example, a Policies value of 3 gives
            // true, and a value of 5 gives false.
            int b = d->Policies & 2;
            _changeRequired = b > 0;
        }

        public UserPasswordPolicies()
        {
        }
    }
}
