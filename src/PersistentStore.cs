/*
 * Holds a process-wide dictionary of named values that is loaded from
 * NativePersistentHelper.PersistentData when the type is first used and written back by Save, both
 * through BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

internal static class PersistentStore
{
    internal static Dictionary<string, object> Values { get; private set; }

    static PersistentStore()
    {
        byte[] data = NativePersistentHelper.PersistentData;
        // Null or empty data starts an empty dictionary instead of deserializing.
        if (data == null || data.Length < 1)
        {
            Values = new Dictionary<string, object>();
            return;
        }
        using (MemoryStream stream = new MemoryStream(data))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            Values = (Dictionary<string, object>)formatter.Deserialize(stream);
        }
    }

    /// <summary>
    /// Every stored value must be serializable by BinaryFormatter; any exception is swallowed, and
    /// a failure while serializing leaves PersistentData unchanged.
    /// </summary>
    internal static void Save()
    {
        try
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, Values);
                NativePersistentHelper.PersistentData = stream.ToArray();
            }
        }
        catch (Exception)
        {
        }
    }
}
