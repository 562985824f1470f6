using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

using Quanelin.LxdParsing;
using Quanelin.Serialization;

using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Resources.DataContracts;
using VELMERIX.Common.Encryption;
using VELMERIX.Controls;
using VELMERIX.Shared.Helpers;

namespace VELMERIX.Application.Views.ConfigurationManagement
{
    /// <summary>
    /// Defines a tool to identify file loading strategy and to read configuration <see cref="DataContractsStorage"/> from supported files.
    /// </summary>
    public static class ConfigurationDataContractsStorageReader
    {
        /// <summary>
        /// Every signature key in Parsers must be exactly this many bytes. ReadFile throws
        /// InvalidOperationException when its scan reaches a key of another length.
        /// </summary>
        private const int FileMarkLength = 4;

        /// <summary>
        /// Defines an exception that is thrown when input file is not from a list of supported.
        /// </summary>
        public class UnknownFileFormatException : Exception
        {
            /// <summary>
            /// Creates a new <see cref="UnknownFileFormatException"/> instance.
            /// </summary>
            public UnknownFileFormatException() : base(Resources.STR_ConfigurationDataContractsStorageReader_UnknownFileFormatException)
            {
            }
        }

        /// <summary>
        /// Serves as a collection of parsers for particular file signature.
        /// </summary>
        private static readonly Dictionary<byte[], Func<object, string, DataContractsStorage>> Parsers =
            new Dictionary<byte[], Func<object, string, DataContractsStorage>> {
                // XML file signature.
                {
                    new byte[]
                    {
                        0x3C, 0x3F, 0x78, 0x6D
                    },
                    ReadEvoData
                },
                // Docfile signature.
                {
                    new byte[]
                    {
                        0xD0, 0xCF, 0x11, 0xE0
                    },
                    ReadLxdData
                },
                // Encrypted XML file signature.
                {
                    EncryptedConfigurationHelper.EncryptedConfigurationFileSignature,
                    ReadEncryptedEvoData
                }
            };

        /// <summary>
        /// Reads <see cref="DataContractsStorage"/> from file.
        /// </summary>
        /// <param name="sender">An object to attach dialogs to.</param>
        /// <param name="path">A file path.</param>
        /// <returns>A <see cref="DataContractsStorage"/> instance for successful reading. Otherwise - null.</returns>
        public static DataContractsStorage ReadFile(object sender, string path)
        {
            // A file shorter than FileMarkLength bytes, including an empty one, fails with
            // UnknownFileFormatException before any parser is tried.
            byte[] fileMark = ReadFileMark(path);

            // The keys are byte arrays, which compare by reference. A dictionary lookup would
            // never match, so each key is compared by content with SequenceEqual.
            foreach (var kvp in Parsers)
            {
                if (kvp.Key.Length != FileMarkLength)
                {
                    throw new InvalidOperationException();
                }

                if (fileMark.SequenceEqual(kvp.Key))
                {
                    // The parser's result is returned as is. The encrypted reader returns null
                    // when its password dialog is cancelled.
                    return kvp.Value(sender, path);
                }
            }

            // The header matched none of the known signatures.
            throw new UnknownFileFormatException();
        }

        /// <summary>
        /// Reads a header from file.
        /// </summary>
        /// <param name="path">A file path.</param>
        /// <returns>A file header <see cref="byte"/> array.</returns>
        private static byte[] ReadFileMark(string path)
        {
            byte[] result = new byte[FileMarkLength];

            // Creating a new stream during verification since it must be most often used.
            using (FileStream fileStream = File.OpenRead(path))
            {
                if (fileStream.Length < result.Length)
                {
                    throw new UnknownFileFormatException();
                }

                // A single Read may return fewer bytes than requested. A short read is treated as
                // an error and is not retried.
                if (fileStream.Read(result, 0, result.Length) != result.Length)
                {
                    throw new InvalidOperationException();
                }
            }

            return result;
        }

        /// <summary>
        /// Reads a <see cref="DataContractsStorage"/> from a regular XML file, exported from EVO.
        /// </summary>
        /// <param name="sender">An object to attach dialogs to.</param>
        /// <param name="path">A path to file to be read from.</param>
        /// <returns>A <see cref="DataContractsStorage"/> instance for successful reading. Otherwise - null.</returns>
        private static DataContractsStorage ReadEvoData(object sender, string path)
        {
            // Simply reading text to not validate the file structure at this point.
            string text;

            using (FileStream sourceStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader reader = new StreamReader(sourceStream))
                {
                    // StreamReader picks the encoding from a byte order mark and falls back to
                    // UTF-8 when there is none.
                    text = reader.ReadToEnd();
                }
            }

            return Serializer.Deserialize<DataContractsStorage>(text);
        }

        /// <summary>
        /// Reads a <see cref="DataContractsStorage"/> from a password-protected XML file, previously exported from EVO.
        /// </summary>
        /// <param name="sender">An object to attach dialogs to.</param>
        /// <param name="path">A path to file to be read from.</param>
        /// <returns>A <see cref="DataContractsStorage"/> instance for successful reading. Otherwise - null.</returns>
        private static DataContractsStorage ReadEncryptedEvoData(object sender, string path)
        {
            var viewModel = new ConfigurationImportPasswordViewModel();

            // Cancelling the password dialog returns null instead of throwing, so ReadFile passes
            // null back to its caller.
            if (!new Dialog(sender, new ConfigurationImportPasswordView(), viewModel).ShowDialog())
            {
                return null;
            }

            string text = EncryptedConfigurationHelper.DecryptDataFromFile(path, viewModel.Password);

            return Serializer.Deserialize<DataContractsStorage>(text);
        }

        /// <summary>
        /// Reads a <see cref="DataContractsStorage"/> from a LXD file, exported from LW.
        /// Parsing is implemented in 2 steps: <see cref="LxdParser"/> and then <see cref="ResourcesService"/>.
        /// </summary>
        /// <param name="sender">An object to attach dialogs to.</param>
        /// <param name="path">A path to file to be read from.</param>
        /// <returns>A <see cref="DataContractsStorage"/> instance for successful reading. Otherwise - null.</returns>
        private static DataContractsStorage ReadLxdData(object sender, string path)
        {
            List<ServerData> importedServers = LxdParser.Import(path);

            var servers = new ResourcesServicePersistentDataContract();

            foreach (var lxdServer in importedServers)
            {
                // Host is split on ':' and only the first two parts are used. "srv:1234" gives
                // host "srv" and port 1234. "srv" or "srv:x" gives host "srv" and port 60554.
                var hostData = lxdServer.Host.Split(':');

                string host = hostData[0];

                if (hostData.Length < 2 || !int.TryParse(hostData[1], out int port))
                {
                    port = 60554;
                }

                var server = new ResourcesServicePersistentDataContract.ServerDataContract
                {
                    Title = lxdServer.Title,
                    Host = host,
                    Port = port,
                    User = lxdServer.UserName,
                    Connect = lxdServer.AutoConnect,
                    RememberPassword = lxdServer.RememberUserPassword,
                    Multicast = lxdServer.Multicast
                };

                // A password is stored only for servers that remember it, and it is re-encrypted
                // with PasswordEncryptor. If that fails, the server is still imported but without
                // a password.
                if (server.RememberPassword)
                {
                    try
                    {
                        EncryptedPassword encryptedPassword = PasswordEncryptor.Encrypt(lxdServer.UserPassword);

                        server.Password.EncryptionMethod = encryptedPassword.Method;
                        server.Password.Password = encryptedPassword.Password;
                    }
                    catch
                    {
                        // Clearing the password flag if encryption failed for any reason.
                        server.RememberPassword = false;
                    }
                }

                servers.Servers.Add(server);
            }

            // Builds two levels of storage: one holding the servers contract, nested in an outer
            // one under a fixed identifier.
            var service = new DataContractsStorage();

            service.Add(servers);

            var domain = new DataContractsStorage();

            domain.Add(Guid.Parse("{EC2D70FD-E333-4541-BD25-D3479ABFB17A}"), service);

            return domain;
        }
    }
}
