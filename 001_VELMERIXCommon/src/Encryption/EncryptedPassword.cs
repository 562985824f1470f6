namespace VELMERIX.Common.Encryption
{
  /// <summary>
  /// A password as stored: the encrypted text and the method that encrypted it.
  /// </summary>
  public class EncryptedPassword
  {
    public EncryptedPassword(int method, string password)
    {
      Method = method;
      Password = password;
    }

    /// <summary>
    /// The encryption method (PasswordEncryptor.MethodCurrentUserProtection).
    /// </summary>
    public int Method { get; private set; }

    public string Password { get; private set; }
  }
}
