// Stand-in for kernel32's private-profile (.ini file) functions and for GetAsyncKeyState, which have no
// entry points on Mono or Linux. The profile functions work on the file itself, in managed code, with the
// rules Windows follows: section and key names match without regard to case, names and values lose their
// leading and trailing spaces, lines starting with ';' are comments, lines before the first section belong
// to none, a value in matching quotes loses them, and lists (section names, the keys of a section, a
// section's entries) come back as strings each ended by a NUL, with one more NUL after the last.
// Counts exclude the final NUL; a list cut short by the buffer ends with two NULs and counts size - 2, a
// value cut short counts size - 1. Writing creates the file; a null value deletes the key and a null key
// the section. Files are read as UTF-8 and written with CRLF line ends. GetAsyncKeyState reads the key
// table of NativeWindow.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

public static class IniNative
{
    private static readonly object fileLock = new object();

    private sealed class Section
    {
        public string Name;
        public int Header;
        public int End;
        public List<Entry> Entries = new List<Entry>();

        public Entry Find(string keyName) =>
            Entries.FirstOrDefault(e => string.Equals(e.Name, keyName.Trim(), StringComparison.OrdinalIgnoreCase));
    }

    private sealed class Entry
    {
        public string Name;
        public string Value;
        public int Line;
    }

    public static short GetAsyncKeyState(Keys vKey) => NativeWindow.GetAsyncKeyState((int)vKey);

    public static int GetPrivateProfileSectionNamesW(char[] lpszReturnBuffer, uint nSize, string lpFileName)
    {
        return CopyList(Parse(ReadLines(lpFileName)).Select(s => s.Name), lpszReturnBuffer, nSize);
    }

    /// <summary>Lists the entries of a section as "key=value", or "key" for a line without '='.</summary>
    public static int GetPrivateProfileSectionW(string lpAppName, char[] lpReturnedString, uint nSize, string lpFileName)
    {
        Section section = Find(Parse(ReadLines(lpFileName)), lpAppName);
        IEnumerable<string> entries = section == null ? new string[0] : section.Entries.Select(e => e.Value == null ? e.Name : e.Name + "=" + e.Value);
        return CopyList(entries, lpReturnedString, nSize);
    }

    /// <summary>Gives a key's value, or the default (up to a NUL, without trailing spaces) when there is
    /// none. A null section lists the section names, a null key the keys of the section.</summary>
    public static uint GetPrivateProfileStringW(string lpAppName, string lpKeyName, string lpDefault, char[] lpReturnedString, uint nSize, string lpFileName)
    {
        List<Section> sections = Parse(ReadLines(lpFileName));
        if (lpAppName == null)
        {
            return (uint)CopyList(sections.Select(s => s.Name), lpReturnedString, nSize);
        }
        Section section = Find(sections, lpAppName);
        if (lpKeyName == null)
        {
            return (uint)CopyList(section == null ? new string[0] : section.Entries.Select(e => e.Name), lpReturnedString, nSize);
        }
        string value = section?.Find(lpKeyName)?.Value;
        if (value == null)
        {
            value = (lpDefault ?? "").Split('\0')[0].TrimEnd(' ');
        }
        else if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
        {
            value = value.Substring(1, value.Length - 2);
        }
        int room = (int)Math.Min(nSize, (uint)lpReturnedString.Length);
        if (room == 0)
        {
            return 0;
        }
        int count = Math.Min(value.Length, room - 1);
        value.CopyTo(0, lpReturnedString, 0, count);
        lpReturnedString[count] = '\0';
        return (uint)count;
    }

    public static bool WritePrivateProfileStringW(string lpAppName, string lpKeyName, string lpString, string lpFileName)
    {
        if (lpAppName == null)
        {
            return false;
        }
        lock (fileLock)
        {
            List<string> lines = ReadLines(lpFileName);
            List<Section> sections = Parse(lines);
            Section section = Find(sections, lpAppName);
            Entry entry = lpKeyName == null ? null : section?.Find(lpKeyName);
            if (lpKeyName == null || lpString == null)
            {
                if (section == null || (lpKeyName != null && entry == null))
                {
                    return true;
                }
                if (lpKeyName == null)
                {
                    RemoveSection(lines, sections, section);
                }
                else
                {
                    lines.RemoveAt(entry.Line);
                }
            }
            else if (entry != null)
            {
                lines[entry.Line] = entry.Name + "=" + lpString;
            }
            else if (section != null)
            {
                lines.Insert(section.End, lpKeyName.Trim() + "=" + lpString);
            }
            else
            {
                lines.Add("[" + lpAppName.Trim() + "]");
                lines.Add(lpKeyName.Trim() + "=" + lpString);
            }
            return WriteLines(lpFileName, lines);
        }
    }

    /// <summary>Replaces the entries of a section with those of a NUL-separated list; a null list deletes
    /// the section.</summary>
    public static bool WritePrivateProfileSectionW(string lpAppName, string lpString, string lpFileName)
    {
        if (lpAppName == null)
        {
            return false;
        }
        lock (fileLock)
        {
            List<string> lines = ReadLines(lpFileName);
            List<Section> sections = Parse(lines);
            Section section = Find(sections, lpAppName);
            if (section == null && lpString == null)
            {
                return true;
            }
            if (section != null)
            {
                RemoveSection(lines, sections, section);
            }
            if (lpString != null)
            {
                lines.Insert(section?.Header ?? lines.Count, "[" + (section?.Name ?? lpAppName.Trim()) + "]");
                lines.InsertRange((section?.Header ?? lines.Count - 1) + 1, lpString.Split('\0').Where(e => e.Length > 0));
            }
            return WriteLines(lpFileName, lines);
        }
    }

    private static List<string> ReadLines(string fileName)
    {
        lock (fileLock)
        {
            return File.Exists(fileName) ? File.ReadAllLines(fileName, Encoding.UTF8).ToList() : new List<string>();
        }
    }

    private static bool WriteLines(string fileName, List<string> lines)
    {
        try
        {
            File.WriteAllText(fileName, lines.Count == 0 ? "" : string.Join("\r\n", lines) + "\r\n");
            return true;
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            return false;
        }
    }

    private static List<Section> Parse(List<string> lines)
    {
        var sections = new List<Section>();
        Section current = null;
        for (int i = 0; i < lines.Count; i++)
        {
            string line = lines[i].Trim();
            if (line.Length == 0 || line[0] == ';')
            {
                continue;
            }
            if (line[0] == '[')
            {
                int close = line.IndexOf(']');
                current = new Section { Name = (close < 0 ? line.Substring(1) : line.Substring(1, close - 1)).Trim(), Header = i, End = i + 1 };
                sections.Add(current);
            }
            else if (current != null)
            {
                int equals = line.IndexOf('=');
                current.Entries.Add(new Entry
                {
                    Name = equals < 0 ? line : line.Substring(0, equals).TrimEnd(),
                    Value = equals < 0 ? null : line.Substring(equals + 1).TrimStart(),
                    Line = i,
                });
                current.End = i + 1;
            }
        }
        return sections;
    }

    private static Section Find(List<Section> sections, string sectionName) =>
        sections.FirstOrDefault(s => string.Equals(s.Name, sectionName.Trim(), StringComparison.OrdinalIgnoreCase));

    /// <summary>Removes the header and every line up to the next section.</summary>
    private static void RemoveSection(List<string> lines, List<Section> sections, Section section)
    {
        int next = sections.IndexOf(section) + 1;
        int end = next < sections.Count ? sections[next].Header : lines.Count;
        lines.RemoveRange(section.Header, end - section.Header);
    }

    private static int CopyList(IEnumerable<string> items, char[] buffer, uint size)
    {
        var text = new StringBuilder();
        foreach (string item in items)
        {
            text.Append(item).Append('\0');
        }
        int room = (int)Math.Min(size, (uint)buffer.Length);
        if (text.Length < room)
        {
            text.CopyTo(0, buffer, 0, text.Length);
            buffer[text.Length] = '\0';
            return text.Length;
        }
        if (room < 2)
        {
            if (room == 1)
            {
                buffer[0] = '\0';
            }
            return 0;
        }
        text.CopyTo(0, buffer, 0, room - 2);
        buffer[room - 2] = '\0';
        buffer[room - 1] = '\0';
        return room - 2;
    }
}
