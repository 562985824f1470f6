using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace VELMERIX.Shared.Helpers
{
  /// <summary>
  /// Password-protected configuration files: the file signature, then the 16-byte salt, the
  /// 16-byte IV, the AES-256 (CBC) cipher text of the UTF-8 text and an HMAC-SHA256 of salt, IV and
  /// cipher text. The keys come from the password through PBKDF2 over the salt.
  /// </summary>
  public static class EncryptedConfigurationHelper
  {
    private const int SaltSize = 16;
    private const int IvSize = 16;
    private const int KeySize = 32;
    private const int MacSize = 32;
    private const int Iterations = 10000;

    /// <summary>
    /// The first bytes of an encrypted configuration file ("VMCE").
    /// </summary>
    public static readonly byte[] EncryptedConfigurationFileSignature = { 0x56, 0x4D, 0x43, 0x45 };

    public static void EncryptDataToFile(string path, string data, string password)
    {
      byte[] salt = new byte[SaltSize];
      using (var random = RandomNumberGenerator.Create())
      {
        random.GetBytes(salt);
      }

      byte[] encryptionKey, macKey;
      DeriveKeys(password, salt, out encryptionKey, out macKey);

      using (var aes = Aes.Create())
      {
        aes.Key = encryptionKey;
        aes.GenerateIV();
        byte[] plain = Encoding.UTF8.GetBytes(data);
        byte[] cipher;
        using (var encryptor = aes.CreateEncryptor())
        {
          cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
        }

        byte[] body = salt.Concat(aes.IV).Concat(cipher).ToArray();
        using (var hmac = new HMACSHA256(macKey))
        {
          File.WriteAllBytes(path, EncryptedConfigurationFileSignature.Concat(body).Concat(hmac.ComputeHash(body)).ToArray());
        }
      }
    }

    /// <summary>
    /// Throws CryptographicException when the password is wrong or the file was changed, and
    /// InvalidDataException when the file is no encrypted configuration.
    /// </summary>
    public static string DecryptDataFromFile(string path, string password)
    {
      byte[] file = File.ReadAllBytes(path);
      int signatureSize = EncryptedConfigurationFileSignature.Length;
      if (file.Length < signatureSize + SaltSize + IvSize + MacSize ||
          !file.Take(signatureSize).SequenceEqual(EncryptedConfigurationFileSignature))
      {
        throw new InvalidDataException();
      }

      byte[] body = file.Skip(signatureSize).Take(file.Length - signatureSize - MacSize).ToArray();
      byte[] mac = file.Skip(file.Length - MacSize).ToArray();
      byte[] salt = body.Take(SaltSize).ToArray();

      byte[] encryptionKey, macKey;
      DeriveKeys(password, salt, out encryptionKey, out macKey);

      using (var hmac = new HMACSHA256(macKey))
      {
        byte[] expected = hmac.ComputeHash(body);
        int difference = 0;
        for (int i = 0; i < MacSize; i++)
        {
          difference |= expected[i] ^ mac[i];
        }

        if (difference != 0)
        {
          throw new CryptographicException("Wrong password");
        }
      }

      using (var aes = Aes.Create())
      {
        aes.Key = encryptionKey;
        aes.IV = body.Skip(SaltSize).Take(IvSize).ToArray();
        using (var decryptor = aes.CreateDecryptor())
        {
          byte[] plain = decryptor.TransformFinalBlock(body, SaltSize + IvSize, body.Length - SaltSize - IvSize);
          return Encoding.UTF8.GetString(plain);
        }
      }
    }

    private static void DeriveKeys(string password, byte[] salt, out byte[] encryptionKey, out byte[] macKey)
    {
      using (var deriveBytes = new Rfc2898DeriveBytes(password ?? string.Empty, salt, Iterations))
      {
        encryptionKey = deriveBytes.GetBytes(KeySize);
        macKey = deriveBytes.GetBytes(KeySize);
      }
    }
  }
}
