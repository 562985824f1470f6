/*
 * Moves DataContractsStorage to and from a text file, defaulting to
 * ProductInformation.AdminConfigPath when no path is given. Load, Save and Import catch every
 * exception, pass it to Trace.Write and fall back: they return an empty storage or write nothing.
 * Export does not catch, so its callers see any failure.
 */
using System;
using VELMERIX.Shared.DataContracts;
using Quanelin.Serialization;
using Ralsavel.Diagnostics;
using VELMERIX.Shared.Generic;
using System.IO;

namespace VELMERIX.Shared.Helpers
{
  public static class SerializationHelper
  {

    #region Public methods

    /// <summary>
    /// A missing file or any read or deserialize error yields a fresh empty storage, never an
    /// exception.
    /// </summary>
    public static DataContractsStorage LoadPersistentAdminData()
    {
      try
      {
        var data = ReadPersistentData();
        if (data != null)
        {
          var storage = Serializer.Deserialize<DataContractsStorage>(data);
          return storage;
        }
      }
      catch (Exception ex)
      {
        Trace.Write(ex);
      }
      return new DataContractsStorage();
    }

    public static void SavePersistentAdminData(DataContractsStorage storage, string path = null)
    {
      try
      {
        // This throw is caught just below, so a null storage only gets traced and nothing is
        // written.
        if (storage == null)
          throw new ArgumentNullException();

        var data = Serializer.Serialize(storage);
        WritePersistentData(data, path);
      }
      catch (Exception ex)
      {
        Trace.Write(ex);
      }
    }
    public static DataContractsStorage ImportPersistentData(string path)
    {
      try
      {
        var data = ReadPersistentData(path);
        if (data != null)
        {
          var storage = Serializer.Deserialize<DataContractsStorage>(data);
          return storage;
        }
      }
      catch (Exception ex)
      {
        Trace.Write(ex);
      }

      return new DataContractsStorage();

    }
    /// <summary>
    /// Unlike SavePersistentAdminData, nothing is caught here. I/O, serialization and missing-path
    /// exceptions reach the caller.
    /// </summary>
    public static void ExportPersistentData(string path, DataContractsStorage storage)
    {
      var data = Serializer.Serialize(storage);
      WritePersistentData(data, path);
    }
    #endregion

    #region Private methods

    private static void WritePersistentData(string data, string path = null)
    {
      if (string.IsNullOrEmpty(path))
        path = ProductInformation.AdminConfigPath;

      // Only reachable when AdminConfigPath itself is empty.
      if (string.IsNullOrEmpty(path))
        throw new InvalidOperationException("Configuration path is not defined");

      // Overwrites any existing file.
      File.WriteAllText(path, data);
    }

    private static string ReadPersistentData(string path = null)
    {
      if (string.IsNullOrEmpty(path))
        path = ProductInformation.AdminConfigPath;

      // Returning null lets callers tell an absent file apart from a read failure, which throws
      // instead.
      if (!File.Exists(path))
      {
        return null;
      }
      
      var data = File.ReadAllText(path);
      return data;
    }

    #endregion
  }
}
