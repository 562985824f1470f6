using System;
using System.Linq;
using System.Security.Cryptography;

namespace VELMERIX.Common.Hashing
{
  /// <summary>
  /// Salted password hashes (PBKDF2 with HMAC-SHA1). A hash is the base-64 text of a version byte
  /// (0), the 16-byte salt and the 32-byte derived key.
  /// </summary>
  public static class Crypto
  {
    private const int SaltSize = 16;
    private const int KeySize = 32;
    private const int Iterations = 1000;
    private const byte Version = 0;

    public static string HashPassword(string password)
    {
      if (password == null)
      {
        throw new ArgumentNullException(nameof(password));
      }

      using (var deriveBytes = new Rfc2898DeriveBytes(password, SaltSize, Iterations))
      {
        byte[] hash = new byte[1 + SaltSize + KeySize];
        hash[0] = Version;
        Buffer.BlockCopy(deriveBytes.Salt, 0, hash, 1, SaltSize);
        Buffer.BlockCopy(deriveBytes.GetBytes(KeySize), 0, hash, 1 + SaltSize, KeySize);
        return Convert.ToBase64String(hash);
      }
    }

    /// <summary>
    /// Whether the password gives the hash. A missing or malformed hash matches no password.
    /// </summary>
    public static bool VerifyHashedPassword(string hashedPassword, string password)
    {
      if (string.IsNullOrEmpty(hashedPassword) || password == null)
      {
        return false;
      }

      byte[] hash;
      try
      {
        hash = Convert.FromBase64String(hashedPassword);
      }
      catch (FormatException)
      {
        return false;
      }

      if (hash.Length != 1 + SaltSize + KeySize || hash[0] != Version)
      {
        return false;
      }

      byte[] salt = hash.Skip(1).Take(SaltSize).ToArray();
      using (var deriveBytes = new Rfc2898DeriveBytes(password, salt, Iterations))
      {
        byte[] key = deriveBytes.GetBytes(KeySize);
        int difference = 0;
        for (int i = 0; i < KeySize; i++)
        {
          difference |= key[i] ^ hash[1 + SaltSize + i];
        }

        return difference == 0;
      }
    }
  }
}
