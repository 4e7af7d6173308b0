/*
 * Scans the files in the process's current directory and records which ones match, either by exact
 * file name or because their bytes contain the ASCII text "PE". The static constructor runs once,
 * before the class is first used: it starts a thread that only waits, then runs the scan on the
 * calling thread and stores the result. HasScanResults reports the stored result, and ScanResult
 * and FileEntry hold the matching paths with their states.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
internal static class DirectoryScanner
{
    private static Thread scanThread;
    private static ScanResult scanResult;
    /// <summary>
    /// The scan runs synchronously here, so the first access to HasScanResults blocks until every
    /// file in the directory has been read.
    /// </summary>
    static DirectoryScanner()
    {
        scanThread = CreateThread(new ThreadStart(WaitLoop));
        StartThread(scanThread);
        ScanDirectory();
    }
    /// <summary>
    /// Sleeps 5000 ms at a time until GameEngine's tick count passes start + 60000, and does no
    /// other work.
    /// </summary>
    private static void WaitLoop()
    {
        ulong start = GameEngine.GetTickCount();
        while (GameEngine.GetTickCount() <= start + 60000)
        {
            SleepFor(5000);
        }
    }
    private static void ScanDirectory()
    {
        var entries = new List<FileEntry>();
        // Directory.GetFiles returns only the top-level files, so subfolders are not scanned.
        string[] files = GetFilePaths(GetCurrentDirectory());
        for (var i = 0; i < files.Length; i++)
        {
            string path = files[i];
            // Any exception while handling one file drops that file without a record, and the loop
            // goes on to the next path.
            try
            {
                // Files over 83886080 bytes (80 MiB) are skipped before ReadAllBytes loads the
                // whole file into memory.
                if (GetFileLength(CreateFileInfo(path)) > 83886080)
                {
                    continue;
                }
                var states = new List<ToggleState>();
                // The comparison uses the whole name with its extension, so "PE2.txt" does not
                // match "PE2" but "pe2" does.
                string fileName = GetFileNameOf(path);
                if (EqualsIgnoreCase(fileName, "PE1s", StringComparison.InvariantCultureIgnoreCase))
                {
                    states.Add((ToggleState)1);
                }
                if (EqualsIgnoreCase(fileName, "PE2", StringComparison.InvariantCultureIgnoreCase))
                {
                    states.Add(ToggleState.Pending);
                }
                byte[] pattern = EncodeBytes(GetAsciiEncoding(), "PE");
                byte[] data = ReadFileBytes(path);
                // A naive byte search: the first match adds one state and stops, so a file gets at
                // most three states, in the order name "PE1s", name "PE2", content.
                for (int g = 0; g < data.Length; g++)
                {
                    if (data[g] != pattern[0])
                    {
                        continue;
                    }
                    bool found = true;
                    for (int j = 1; j < pattern.Length; j++)
                    {
                        if (data[g + j] != pattern[j])
                        {
                            found = false;
                            break;
                        }
                    }
                    if (found)
                    {
                        states.Add((ToggleState)0);
                        break;
                    }
                }
                // Files with no state are left out, so every stored entry has at least one state.
                if (states.Count > 0)
                {
                    entries.Add(new FileEntry(path, states.ToArray()));
                }
            }
            catch
            {
            }
        }
        scanResult = new ScanResult(entries.ToArray());
    }
    /// <summary>
    /// True if any file was recorded, false if the scan recorded none, and null when no result has
    /// been stored.
    /// </summary>
    internal static bool?
    HasScanResults
    {
        get
        {
            if (scanResult != null)
            {
                return scanResult.Records.Length > 0;
            }
            return null;
        }
    }
    /// <summary>
    /// These helpers each forward to a single framework call and add no checks of their own.
    /// </summary>
    internal static Thread CreateThread(ThreadStart start)
    {
        return new Thread(start);
    }
    internal static void StartThread(Thread thread)
    {
        thread.Start();
    }
    internal static void SleepFor(int milliseconds)
    {
        Thread.Sleep(milliseconds);
    }
    internal static string GetCurrentDirectory()
    {
        return Environment.CurrentDirectory;
    }
    internal static string[] GetFilePaths(string directory)
    {
        return Directory.GetFiles(directory);
    }
    internal static FileInfo CreateFileInfo(string path)
    {
        return new FileInfo(path);
    }
    internal static long GetFileLength(FileInfo file)
    {
        return file.Length;
    }
    internal static string GetFileNameOf(string path)
    {
        return Path.GetFileName(path);
    }
    internal static bool EqualsIgnoreCase(string first, string second, StringComparison comparison)
    {
        return first.Equals(second, comparison);
    }
    internal static Encoding GetAsciiEncoding()
    {
        return Encoding.ASCII;
    }
    internal static byte[] EncodeBytes(Encoding encoding, string text)
    {
        return encoding.GetBytes(text);
    }
    internal static byte[] ReadFileBytes(string path)
    {
        return File.ReadAllBytes(path);
    }
}
/// <summary>
/// Keeps the array it is given as is; the private setter is not called in the code shown.
/// </summary>
internal class ScanResult
{
    private FileEntry[] records;
    internal ScanResult(FileEntry[] records)
    {
        this.records = records;
    }
    internal FileEntry[] Records
    {
        get
        {
            return records;
        }
        private set
        {
            records = value;
        }
    }
}
/// <summary>
/// Name holds the full path as returned by Directory.GetFiles, not only the file name.
/// </summary>
internal class FileEntry
{
    private string name;
    private ToggleState[] entries;
    internal FileEntry(string path, ToggleState[] states)
    {
        name = path;
        entries = states;
    }
    internal string Name
    {
        get
        {
            return name;
        }
        private set
        {
            name = value;
        }
    }
    internal ToggleState[] Entries
    {
        get
        {
            return entries;
        }
        private set
        {
            entries = value;
        }
    }
}
