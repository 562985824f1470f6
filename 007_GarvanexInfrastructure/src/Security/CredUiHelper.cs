using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;

namespace Garvanex.Infrastructure.Security
{
    /// <summary>
    /// Helper class for CredUI
    /// </summary>
    public static class CredUiHelper
    {
        // ReSharper disable InconsistentNaming
        // ReSharper disable MemberCanBePrivate.Global
        public const int CREDUI_MAX_MESSAGE_LENGTH = 32767;
        /// <summary>
        /// The caption limit is enforced by PromptForCredentialsOptions.Caption.
        /// </summary>
        public const int CREDUI_MAX_CAPTION_LENGTH = 128;
        /// <summary>
        /// This constant, not the CREDUI_ one, is the user name length passed to the native call;
        /// both hold the same value.
        /// </summary>
        public const int CRED_MAX_USERNAME_LENGTH = 513;
        public const int CREDUI_MAX_USERNAME_LENGTH = 513;
        /// <summary>
        /// Buffers are sized one character above these limits to hold the terminating null.
        /// </summary>
        public const int CREDUI_MAX_PASSWORD_LENGTH = 256;


        /// <summary>
        /// The CredUI information structure
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class CREDUI_INFO
        {
            /// <summary>
            /// The size of the structure in bytes
            /// </summary>
            public int cbSize;

            /// <summary>
            /// The parent window handle or IntPtr.Zero
            /// </summary>
            public IntPtr hwndParent;

            /// <summary>
            /// A value which detemines the display for the prompt. 
            /// Less than 256 characters, without new-line (\n) characters, or HTML tags.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszMessageText;

            /// <summary>
            /// A value which determines the display for the window title. 
            /// Less than 128 characters, without new-line (\n) characters, or HTML tags.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszCaptionText;

            /// <summary>
            /// Handle to a 320x60 pixel image to display on the dialog box. (Or IntPtr.Zero)
            /// </summary>
            public IntPtr hbmBanner;

            /// <summary>
            /// Initializes a new instance of the <see cref="CREDUI_INFO" /> class.
            /// </summary>
            public CREDUI_INFO()
            {
                // The native side reads cbSize to know the structure's size, so it must match the
                // marshalled layout.
                cbSize = Marshal.SizeOf(typeof (CREDUI_INFO));
            }
        }

        /// <summary>
        /// CharSet.Unicode marshals strings as UTF-16, matching the two-bytes-per-character buffers
        /// built in PromptForCredentials.
        /// </summary>
        [DllImport("credui.dll", CharSet = CharSet.Unicode)]
        public static extern CredUIPromptReturnCode CredUIPromptForCredentials(
            CREDUI_INFO pUiInfo, //Optional [in, ref, unique] ― A pointer to a CREDUI_INFO structure that contains configuration information that is used to create the User Name and Password dialog box.
            string pszTargetName, //Required [in, unique] pointer to a null-terminated string that contains the name of the target for which the credentials are tobe stored. The pszTargetName parameter can be NULL, but if a non-NULL value is supplied, it can be used as the target in the CredWrite function.
            IntPtr Reserved, //Reserved for future use. Set to NULL.
            int dwAuthError, // Required [in] The authorization error that this credential was produced for. The most commonly used error values are ERROR_SUCCESS (0) or ERROR_LOGON_FAILURE (1326). The dwAuthError parameter can be NULL, but if a non-NULL value is supplied, it can be used as the reason for authentication failure.
            IntPtr pszUserName, //[in, out]On[in]: A pointer to a null-terminated string that contains the user name or account name that should fill the User Name field in the dialog box.On[out]: A pointer to a null-terminated string that specifies the name of the user that provided the password.
            int ulUserNameMaxChars, //Required [in] The maximum number of Unicode characters in the array pointed to by pszUserName.
            IntPtr pszPassword, //[in, out]On[in]: A pointer to a null-terminated string that specifies a password to provide on the dialog box. Note that this function does not check the string as it would a password. The string is just placed in the Password field of the dialog box with all characters displayed as asterisks.On[out]: A pointer to a null-terminated string buffer that contains the user-supplied password. This buffer is zero-filled when it is freed.
            int ulPasswordMaxChars, //Required [in] The maximum number of Unicode characters in the array pointed to by pszPassword.
            ref bool pfSave, //[in, out] Optional. A pointer to a value that represents the state of this "Save" check box.On[in]: If true, the "Save" check box is checked initially. If false, the "Save" check box is unchecked.On[out]: On return, this parameter is true if the "Save" check box has been checked by the user and false if the user has not checked the box.
            CREDUI_FLAGS dwFlags //Required [in] This parameter can be one or more of the following values. A given implementation of the CredUIPromptForCredentials function ignores dwFlags values marked with an asterisk (*).
            );

        /// <summary>
        ///  Flags for the CredUIPromptForCredentials method.
        /// </summary>
        [Flags]
        public enum CREDUI_FLAGS
        {
            /// <summary>
            ///  Notify the user of insufficient credentials by displaying the "logon unsuccessful" balloon tip.
            /// </summary>
            INCORRECT_PASSWORD = 0x1,

            /// <summary>
            ///  Caller does not have the ability to save credentials so do not show the "save credential" check box.
            /// </summary>
            DO_NOT_PERSIST = 0x2,

            /// <summary>
            /// Report requesting administrator credentials on Windows Vista and newer. 
            /// This flag is ignored on down-level operating systems. 
            /// If this flag is specified, pszCaptionText is used to instruct the user as to the purpose of the request.
            /// </summary>
            REQUEST_ADMINISTRATOR = 0x4,

            /// <summary>
            ///  Do not show certificates or smart cards in the combo box.
            /// </summary>
            EXCLUDE_CERTIFICATES = 0x8,

            /// <summary>
            /// Only show certificate credentials
            /// </summary>
            REQUIRE_CERTIFICATE = 0x10,

            /// <summary>
            /// Show the "Save" check box. Its initial state is taken from pfSave.
            /// </summary>
            SHOW_SAVE_CHECK_BOX = 0x40,

            /// <summary>
            /// Always show the UI, even if the credentials could be returned from an existing stored credential.
            /// Only permitted together with GENERIC_CREDENTIALS.
            /// </summary>
            ALWAYS_SHOW_UI = 0x80,

            /// <summary>
            /// Only show smart card credentials.
            /// </summary>
            REQUIRE_SMARTCARD = 0x100,

            /// <summary>
            /// Only the password is requested; the user name cannot be changed.
            /// </summary>
            PASSWORD_ONLY_OK = 0x200,

            /// <summary>
            /// Check the user name for valid syntax before the dialog box is closed.
            /// </summary>
            VALIDATE_USERNAME = 0x400,

            /// <summary>
            /// Automatically include a domain name with a user name if none is specified. This flag is ignored by the CredUIPromptForCredentials function 
            /// if the pszTargetName parameter is NULL or an empty string.
            /// </summary>
            COMPLETE_USERNAME = 0x0800,

            /// <summary>
            /// Do not show the "Save" check box, but save the credentials as though the box were shown and checked.
            /// </summary>
            PERSIST = 0x1000,

            /// <summary>
            /// Do not store credentials or show check boxes. Combined with SHOW_SAVE_CHECK_BOX only the "Save" check box is shown
            /// and its state is returned in pfSave.
            /// </summary>
            SERVER_CREDENTIAL = 0x4000,

            /// <summary>
            /// The caller will confirm the returned credentials with CredUIConfirmCredentials after checking whether they are valid.
            /// </summary>
            EXPECT_CONFIRMATION = 0x20000,

            /// <summary>
            /// The credentials entered by the user are considered to be generic credentials.
            /// </summary>
            GENERIC_CREDENTIALS = 0x40000,

            /// <summary>
            /// The credential is a "run as" credential; the target name is the name of the command or program being run.
            /// </summary>
            USERNAME_TARGET_CREDENTIALS = 0x80000,

            /// <summary>
            /// The user name cannot be edited in the credential dialog box
            /// </summary>
            KEEP_USERNAME = 0x100000
        }

        /// <summary>
        /// Return codes for CredUIPromptForCredentials
        /// </summary>
        public enum CredUIPromptReturnCode
        {
            /// <summary>
            /// Success
            /// </summary>
            Success = 0,

            /// <summary>
            /// User canceled action
            /// </summary>
            Cancelled = 1223,

            /// <summary>
            /// Invalid parameter, probably invalid combination, or string too long?
            /// </summary>
            InvalidParameter = 87,

            /// <summary>
            /// Invalid flags....
            /// </summary>
            InvalidFlags = 1004
        }

        // ReSharper restore InconsistentNaming
        // ReSharper restore MemberCanBePrivate.Global

        /// <summary>
        /// Prompts for credentials.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <returns>The credentials result</returns>
        /// <exception cref="Win32Exception">Win32Exception with error code specified if one of these pop.</exception>
        public static PromptCredentialsResult PromptForCredentials(
            PromptForCredentialsOptions options,
            string userName, SecureString password)
        {
            // Options carries the caption and message; their setters have already checked the
            // lengths.
            var creditInfo = new CREDUI_INFO
            {
                pszCaptionText = options.Caption,
                pszMessageText = options.Message,
                hwndParent = options.HwndParent,
                hbmBanner = options.HbmBanner
            };

            var pszUserName = IntPtr.Zero;
            var pszPassword = IntPtr.Zero;

            // Copied into a local because the native call updates it through ref; the options
            // object is not changed.
            var isSaveChecked = options.IsSaveChecked;

            // Both buffers are freed in the finally block on every exit path, including cancel and
            // exceptions.
            try
            {
                // grab the memory for these strings

                if (userName == null)
                {
                    // 514 UTF-16 characters (1028 bytes), so the dialog can write a full
                    // 513-character name plus its null. The leading null makes the buffer an empty
                    // string.
                    pszUserName = Marshal.AllocCoTaskMem((CREDUI_MAX_USERNAME_LENGTH + 1) * 2);
                    Marshal.WriteInt16(pszUserName, 0, 0);
                }
                else
                {
                    // The string is copied first and the block is then grown to the full size, so
                    // the dialog can write a longer name than the one given.
                    pszUserName = Marshal.StringToCoTaskMemUni(userName);
                    pszUserName = Marshal.ReAllocCoTaskMem(pszUserName, (CREDUI_MAX_USERNAME_LENGTH + 1) * 2);
                }

                if (password == null)
                {
                    // 257 characters (514 bytes) for a 256-character password plus its null.
                    pszPassword = Marshal.AllocCoTaskMem((CREDUI_MAX_PASSWORD_LENGTH + 1) * 2);
                    Marshal.WriteInt16(pszPassword, 0, 0);
                }
                else
                {
                    // The password is decrypted into unmanaged memory only here, copied into the
                    // full-size block, and both blocks are zeroed when freed.
                    var pszPlain = Marshal.SecureStringToCoTaskMemUnicode(password);
                    try
                    {
                        pszPassword = Marshal.AllocCoTaskMem((CREDUI_MAX_PASSWORD_LENGTH + 1) * 2);
                        for (var i = 0; i <= Math.Min(password.Length, CREDUI_MAX_PASSWORD_LENGTH); i++)
                        {
                            Marshal.WriteInt16(pszPassword, i * 2, Marshal.ReadInt16(pszPlain, i * 2));
                        }
                    }
                    finally
                    {
                        Marshal.ZeroFreeCoTaskMemUnicode(pszPlain);
                    }
                }


                // add trailing null to untouched strings...????
                Marshal.WriteInt16(pszUserName, CREDUI_MAX_USERNAME_LENGTH*2, 0);
                // Writing a null into the last character guarantees termination even if the dialog
                // fills the whole buffer; both offsets fall inside the reallocated sizes.
                Marshal.WriteInt16(pszPassword, CREDUI_MAX_PASSWORD_LENGTH*2, 0);

                // The lengths passed exclude the null slot reserved at the end of each buffer.
                var result = CredUIPromptForCredentials(creditInfo, options.TargetName,
                    IntPtr.Zero, options.AuthErrorCode, pszUserName, CRED_MAX_USERNAME_LENGTH, pszPassword,
                    CREDUI_MAX_PASSWORD_LENGTH, ref isSaveChecked, options.Flags);

                switch (result)
                {
                    case CredUIPromptReturnCode.Cancelled:
                        // Cancelling is not an error: callers get null and must check for it.
                        return null;
                    case CredUIPromptReturnCode.InvalidParameter:
                        throw new Win32Exception((int) result);
                    case CredUIPromptReturnCode.InvalidFlags:
                        throw new Win32Exception((int) result);
                    default:
                        throw new Win32Exception((int) result);
                    // The password is copied into a read-only SecureString before the finally
                    // block zeroes and frees the unmanaged buffer.
                    case CredUIPromptReturnCode.Success:
                        return new PromptCredentialsResult(
                            Marshal.PtrToStringUni(pszUserName),
                            PtrToSecureString(pszPassword),
                            isSaveChecked);
                }
            }
            finally
            {
                // remove bytes from strings
                if (pszUserName != IntPtr.Zero)
                {
                    // Zeroing before freeing keeps the entered name out of freed memory.
                    Marshal.ZeroFreeCoTaskMemUnicode(pszUserName);
                }

                if (pszPassword != IntPtr.Zero)
                {
                    // Zeroing before freeing keeps the entered password out of freed memory.
                    Marshal.ZeroFreeCoTaskMemUnicode(pszPassword);
                }
            }
        }

        /// <summary>
        /// Pointers the secure string.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns>SecureString.</returns>
        public static SecureString PtrToSecureString(IntPtr p)
        {
            // Reads UTF-16 characters until a null character, so p must point to a null-terminated
            // string or the loop runs past the buffer.
            var secString = new SecureString();
            int i = 0;
            while (true)
            {
                var ch = (char) Marshal.ReadInt16(p, i++*2);
                if (ch == 0)
                    break;
                secString.AppendChar(ch);
            }
            // Read-only, so the result cannot be changed afterwards.
            secString.MakeReadOnly();
            return secString;
        }

        /// <summary>
        /// Pointers the secure string.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="length">The length.</param>
        /// <returns>SecureString.</returns>
        public static SecureString PtrToSecureString(IntPtr p, int length)
        {
            // Reads exactly length characters with no terminator check; embedded nulls are copied
            // as they are.
            var secString = new SecureString();
            for (var i = 0; i < length; i++)
            {
                secString.AppendChar((char) Marshal.ReadInt16(p, i*2));
            }
            secString.MakeReadOnly();
            return secString;
        }

        /// <summary>
        /// Converts a secure string into an unsecured string.
        /// </summary>
        /// <param name="value">The secure string to unsecure.</param>
        /// <returns>The unsecured string</returns>
        /// <exception cref="ArgumentNullException">value</exception>
        public static string SecureStringToString(SecureString value)
        {
            // Marshal.ZeroFreeGlobalAllocUnicode accepts IntPtr.Zero, so the finally block is fine
            // even if the conversion throws.
            var ptr = IntPtr.Zero;

            try
            {
                // The plain copy made here is zeroed in finally, but the returned managed string
                // stays in memory until it is collected.
                ptr = Marshal.SecureStringToGlobalAllocUnicode(value);

                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        /// <summary>
        /// Converts an unsecured string into a secured string.
        /// </summary>
        /// <param name="value">The string to secure.</param>
        /// <returns>The secured string</returns>
        public static SecureString StringToSecureString(string value)
        {
            // Null maps to null rather than to an empty SecureString.
            if (value == null)
            {
                return null;
            }

            var result = new SecureString();

            foreach (var c in value)
            {
                result.AppendChar(c);
            }

            // Read-only like the secure strings produced by PtrToSecureString.
            result.MakeReadOnly();
            return result;
        }

        /// <summary>
        /// A container for the prompted result
        /// </summary>
        /// <seealso cref="System.IDisposable" />
        public class PromptCredentialsResult : IDisposable
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="PromptCredentialsResult"/> class.
            /// </summary>
            /// <param name="userName">Name of the user.</param>
            /// <param name="securePassword">The secure password.</param>
            /// <param name="isSaveChecked">if set to <c>true</c> [is save checked].</param>
            public PromptCredentialsResult(string userName, SecureString securePassword, bool isSaveChecked)
            {
                UserName = userName;
                SecurePassword = securePassword;
                IsSaveChecked = isSaveChecked;
            }

            /// <summary>
            /// Gets the name of the user.
            /// </summary>
            /// <value>
            /// The name of the user.
            /// </value>
            public string UserName { get; private set; }

            /// <summary>
            /// Gets the secure password.
            /// </summary>
            /// <value>
            /// The secure password.
            /// </value>
            public SecureString SecurePassword { get; private set; }

            /// <summary>
            /// Gets a value indicating whether this instance is save checked.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance is save checked; otherwise, <c>false</c>.
            /// </value>
            public bool IsSaveChecked { get; private set; }

            /// <summary>
            /// Flag for whether we have disposed the secure string or not...
            /// </summary>
            private bool _isDisposed;

            /// <summary>
            /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
            /// </summary>
            public void Dispose()
            {
                // Dispose may be called more than once; only the first call disposes the password.
                if (_isDisposed)
                {
                    return;
                }

                _isDisposed = true;

                // The result owns the password, so it must be disposed to release it.
                SecurePassword?.Dispose();
            }
        }

        /// <summary>
        /// Class PromptForCredentialsOptions.
        /// </summary>
        public class PromptForCredentialsOptions
        {
            // ReSharper disable InconsistentNaming
            /// <summary>
            /// The caption
            /// </summary>
            private string _caption;

            /// <summary>
            /// The message
            /// </summary>
            private string _message;
            // ReSharper restore InconsistentNaming


            /// <summary>
            /// Initializes a new instance of the <see cref="PromptForCredentialsOptions"/> class.
            /// </summary>
            /// <param name="targetName">Name of the target.</param>
            /// <param name="caption">The caption.</param>
            /// <param name="message">The message.</param>
            /// <exception cref="ArgumentException">Message</exception>
            public PromptForCredentialsOptions(string targetName, string caption, string message)
            {
                // Assigned through the properties so the length checks run. A null caption or
                // message throws NullReferenceException from the setters.
                TargetName = targetName;
                Caption = caption;
                Message = message;
                // The default flags pair DO_NOT_PERSIST with GENERIC_CREDENTIALS: nothing is saved
                // and no save box is shown unless the flags are changed.
                Flags = CREDUI_FLAGS.DO_NOT_PERSIST | CREDUI_FLAGS.GENERIC_CREDENTIALS;
            }

            /// <summary>
            /// Gets or sets the caption.
            /// </summary>
            /// <value>The caption.</value>
            /// <exception cref="ArgumentOutOfRangeException">value</exception>
            /// <remarks>
            /// Max length is CREDUI_MAX_CAPTION_LENGTH characters. 
            /// No newlines (\n) or HTML tags are allowed.
            /// </remarks>
            public string Caption
            {
                get { return _caption; }
                set
                {
                    // Checks length only; newlines and HTML are not rejected here. A null value
                    // throws NullReferenceException.
                    if (value.Length > CREDUI_MAX_CAPTION_LENGTH)
                    {
                        throw new ArgumentOutOfRangeException("value");
                    }

                    _caption = value;
                }
            }

            /// <summary>
            /// Gets or sets the message.
            /// </summary>
            /// <value>The message.</value>
            /// <exception cref="ArgumentOutOfRangeException">value</exception>
            /// <remarks>
            /// Max length is CREDUI_MAX_LENGTH (32,767) characters. 
            /// No newlines (\n) or HTML tags are allowed.
            /// </remarks>
            public string Message
            {
                get { return _message; }
                set
                {
                    // The limit is 32767 characters, far above the 256 the CREDUI_INFO comment
                    // gives for the message, so longer text passes this check.
                    if (value.Length > CREDUI_MAX_MESSAGE_LENGTH)
                    {
                        throw new ArgumentOutOfRangeException("value");
                    }

                    _message = value;
                }
            }

            /// <summary>
            /// Gets or sets the name of the target. Will be Stored in for example:
            ///  the Credential Manager key:   LegacyGeneric:target=something long and lasting
            /// </summary>
            /// <value>The name of the target.</value>
            /// <remarks>
            /// Just a key for storing them
            /// </remarks>
            public string TargetName { get; set; }

            /// <summary>
            /// Gets or sets the HWND parent.
            /// </summary>
            /// <value>The HWND parent.</value>
            public IntPtr HwndParent { get; set; }

            /// <summary>
            /// Gets or sets the hbm banner.
            /// </summary>
            /// <value>The hbm banner.</value>
            public IntPtr HbmBanner { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether this instance is save checked.
            /// </summary>
            /// <value>
            /// <c>true</c> if this instance is save checked; otherwise, <c>false</c>.
            /// </value>
            public bool IsSaveChecked { get; set; }

            /// <summary>
            /// Gets or sets the flags.
            /// </summary>
            /// <value>The flags.</value>
            public CREDUI_FLAGS Flags { get; set; }

            /// <summary>
            /// Gets or sets the auth error code.
            /// </summary>
            /// <value>
            /// The auth error code.
            /// </value>
            public int AuthErrorCode { get; set; }
        }
    }
}
