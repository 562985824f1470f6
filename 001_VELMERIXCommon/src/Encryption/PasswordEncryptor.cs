using System;
using System.Security.Cryptography;
using System.Text;

namespace VELMERIX.Common.Encryption
{
  /// <summary>
  /// Encrypts passwords that the application keeps, with the Windows data protection of the
  /// current user: only this user on this machine can read them back.
  /// </summary>
  public static class PasswordEncryptor
  {
    /// <summary>
    /// Windows data protection (current user scope) of the UTF-16 text, stored as base 64.
    /// </summary>
    public const int MethodCurrentUserProtection = 1;

    public static EncryptedPassword Encrypt(string password)
    {
      byte[] data = Encoding.Unicode.GetBytes(password ?? string.Empty);
      byte[] encrypted = ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
      return new EncryptedPassword(MethodCurrentUserProtection, Convert.ToBase64String(encrypted));
    }

    /// <summary>
    /// The password that <see cref="Encrypt"/> gave this text for; throws when the method is
    /// unknown or the text can't be read back.
    /// </summary>
    public static string Decrypt(EncryptedPassword password)
    {
      if (password.Method != MethodCurrentUserProtection)
      {
        throw new NotSupportedException();
      }

      byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(password.Password), null, DataProtectionScope.CurrentUser);
      return Encoding.Unicode.GetString(data);
    }
  }
}
