using System;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace CentralServer
{
    /// <summary>
    /// Managed view over a native user record. String properties return copies, and setters write
    /// straight into the native block.
    /// </summary>
    public class User : UserResource 
    {
        public override ResourceType Type
        {
            get { return ResourceType.User; }
        }

        #region Properties
        #region CUserData
        /// <summary>
        /// Full name
        /// </summary>
        public unsafe string FullName
        {
            get
            {
                return new string((char*)(((CUserData*)m_pData)->FullName.m_T));
            }
        }

        /// <summary>
        /// The login name of the user
        /// </summary>
        public unsafe string LoginName
        {
            get
            {
                return new string((char*)(((CUserData*)m_pData)->LoginName.m_T));
            }
        }

        /// <summary>
        /// The user type: admin or normal user
        /// </summary>
        public unsafe UserTypeManaged UserType
        {
            get
            {
                return (UserTypeManaged)((CUserData*)m_pData)->UserType;
            }
            set
            {
                ((CUserData*)m_pData)->UserType = (int)value;
            }
        }

        /// <summary>
        /// The password
        /// </summary>
        public unsafe string Password
        {
            get
            {
                return new string((char*)(((CUserData*)m_pData)->Password.m_sTxt.m_T));
            }
        }

        public unsafe string GetRawPassword()
        {
            return new string((char*)(((CUserData*)m_pData)->Password.m_sTxt.m_T));
        }
        /// <summary>
        /// Is password set
        /// </summary>
        public unsafe bool IsPasswordSet
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any positive flag means a password is present. 1 marks plain text and 2 marks
                // encrypted, as the properties below test.
                return (byte)(((CUserData*)m_pData)->Password.m_nPasswordFlag > 0 ? 1 : 0) != 0;
            }
        }

        /// <summary>
        /// Is this password on the server  encrypted
        /// </summary>
        public unsafe bool IsEncryptedPassword
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (byte)(((CUserData*)m_pData)->Password.m_nPasswordFlag == 2 ? 1 : 0) != 0;
            }
        }

        /// <summary>
        /// Is this password plain text?
        /// </summary>
        public unsafe bool IsPlainTextPassword
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (byte)(((CUserData*)m_pData)->Password.m_nPasswordFlag == 1 ? 1 : 0) != 0;
            }
        }

        /// <summary>
        /// Reset password to empty(Without talking to the database!)
        /// </summary>
        unsafe public void ResetPassword()
        {
            CPassword* pPassword = &((CUserData*)m_pData)->Password;
            // Clears the native password only when one is set; a record with no password is left
            // untouched.
            if ((byte)(pPassword->m_nPasswordFlag > 0 ? 1 : 0) != 0)
            {
                Module1.ResetPasswordString((global::NativeLists.ElementHandle*)pPassword);
                // The flag is reset after the native data is released, so IsPasswordSet reads
                // false from then on.
                pPassword->m_nPasswordFlag = 0;

            }

        }
        /// <summary>
        /// Email address
        /// </summary>
        public unsafe string EMail
        {
            get
            {
                return new string((char*)(((CUserData*)m_pData)->EMail.m_T));
            }
        }

        /// <summary>
        /// Phone number
        /// </summary>
        public unsafe string PhoneNumber
        {
            get
            {
                return new string((char*)(((CUserData*)m_pData)->PhoneNumber.m_T));
            }
        }

        /// <summary>
        /// Optional security id(MS user SID), in string format used for 'authentication'
        /// For 'normal' log ins this is left empty
        /// </summary>
        public unsafe string SecurityId
        {
            get
            {
                return new string((char*)(((CUserData*)m_pData)->SecurityId.m_T));
            }
        }

        /// <summary>
        /// Is this user enabled?
        /// </summary>
        public unsafe bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int result;
                if (((CUserData*)m_pData)->UserEnabled == 0)
                    result = 0;
                else
                    result = 1;
                return (byte)result != 0;

            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                int result;
                if (value == false)
                    result = 0;
                else
                    result = 1;

                ((CUserData*)m_pData)->UserEnabled = result;
            }
        }

        /// <summary>
        /// Is this user disabled from external policy
        /// </summary>
        public unsafe bool ExternallyDisabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int result;
                if (((CUserData*)m_pData)->UserExternallyDisabled == 0)
                    result = 0;
                else
                    result = 1;
                return (byte)result != 0;

            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                int result;
                if (value == false)
                    result = 0;
                else
                    result = 1;

                ((CUserData*)m_pData)->UserExternallyDisabled = result;
            }
        }
        /// <summary>
        /// Optionally used to generate email tokens to reset password
        /// </summary>
        public unsafe string ResetToken
        {
            get
            {
                return new string((char*)(((CUserData*)m_pData)->ResetToken.m_T));
            }
        }

        /// <summary>
        /// Is this user member of a group whose policies are synchronized from an external service?
        /// </summary>
        public unsafe bool IsExternal
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int result;
                // Any non-zero user type counts as external; only type 0 is treated as internal.
                if (((CUserData*)m_pData)->UserType == 0)
                    result = 0;
                else
                    result = 1;
                return (byte)result != 0;
            }

        }

        /// <summary>
        /// Gets or sets the camera PTZ priority for this user. 
        /// </summary>
        public unsafe int PTZPriority
        {
            get
            {
                return ((CUserData*)m_pData)->PTZPriority;
            }
            set
            {
                ((CUserData*)m_pData)->PTZPriority = value;
            }
        }

        /// <summary>
        /// Gets or sets the timeout. The timeout is the duration of idle between camera PTZ commands 
        /// that is allowed before another camera operator than the current one can steal the PTZ connection
        /// from the current operator. Value is stored in milliseconds.
        /// </summary>
        public unsafe TimeSpan PtzPriorityTimeout
        {
            get
            {
                return TimeSpan.FromMilliseconds(((CUserData*)m_pData)->PtzPriorityTimeout);
            }
            set
            {
                // The fractional part is truncated, and spans beyond the int range overflow on the
                // cast; for example 1.5 seconds is stored as 1500.
                int milliseconds = (int)value.TotalMilliseconds;
                ((CUserData*)m_pData)->PtzPriorityTimeout = milliseconds;
            }
        }

        /// <summary>
        /// User behaviour flags
        /// </summary>
        public unsafe UserFlags Flags
        {
            get
            {
                return (UserFlags)(((CUserData*)m_pData)->Flags);
            }
            set
            {
                ((CUserData*)m_pData)->Flags = (int)value;
            }
        }
        /// <summary>
        /// Account expiration time.
        /// Setting this property to DateTime.MinValue sets the expiration time to never expire
        /// </summary>
        public unsafe DateTime AccountExpirationTime
        {
            get 
            {
                double dateArg = ((CUserData*)m_pData)->ExpirationDate;
                // Zero and negative stored values read back as DateTime.MinValue, meaning never
                // expires.
                if (0.0 < dateArg)
                {
                    return DateTime.FromOADate(dateArg);
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            set 
            {
                // MinValue is stored as -1.0 rather than its OLE date, so the getter's
                // positive-value test maps it back to MinValue.
                if (value == DateTime.MinValue)
                {
                    ((CUserData*)m_pData)->ExpirationDate = -1.0;
                }
                else
                {
                    double d = value.ToOADate();
                    ((CUserData*)m_pData)->ExpirationDate = d;
                }
            }
        }
        /// <summary>
        /// Account lock expiration time.
        /// Setting this property to DateTime.MinValue sets the expiration time to never expire
        /// </summary>
        public unsafe DateTime AccountLockExpirationTime
        {
            get
            {
                double dateArg = ((CUserData*)m_pData)->LockExpirationDate;
                // As with account expiry, stored values of zero or less are shown as MinValue.
                if (0.0 < dateArg)
                {
                    return DateTime.FromOADate(dateArg);
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
            set
            {
                // MinValue is stored as -1.0 to mean no lock expiry.
                if (value == DateTime.MinValue)
                {
                    ((CUserData*)m_pData)->LockExpirationDate = -1.0;
                }
                else
                {
                    double d = value.ToOADate();
                    ((CUserData*)m_pData)->LockExpirationDate = d;
                }
            }
        }
        
		public unsafe UserPolicies GetPolicies()
		{
			// Returns a copy, so changes to it are not written back until SetPolicies is called.
			return new UserPolicies((CUserPoliciesData*)&((CUserData*)m_pData)->Policies);
		}

		/// <summary>
		/// Copies only NumberOfMultipleLogins into the native policies. A null argument throws
		/// NullReferenceException.
		/// </summary>
		public unsafe void SetPolicies(UserPolicies p)
		{
			((CUserData*)m_pData)->Policies.NumberOfMultipleLogins = p.NumberOfMultipleLogins;
		}
		#endregion
		#endregion
    }

}
