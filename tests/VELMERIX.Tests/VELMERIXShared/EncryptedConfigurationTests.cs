/*
 * Encrypts a value into a temporary file under one password, then checks that decrypting it with a
 * different password throws CryptographicException instead of returning data.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using VELMERIX.Shared.Helpers;
using Xunit;

namespace VELMERIX.Tests.VELMERIXShared
{
    public class EncryptedConfigurationTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a fresh random name, and Dispose deletes that file even when the
        /// assertion fails.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".vmc");

        public void Dispose()
        {
            if (File.Exists(_path))
                File.Delete(_path);
        }

        [Fact]
        public void AFileBehindAPasswordIsNotReadWithAnotherOne()
        {
            EncryptedConfigurationHelper.EncryptDataToFile(_path, "servers", "s3cret");

            Assert.Throws<CryptographicException>(() => EncryptedConfigurationHelper.DecryptDataFromFile(_path, "secret"));
        }
    }
}
