/*
 * Wraps one INI file on disk and reads and writes typed values in it through the native
 * profile-string calls on IniNative. Reads go from Read<T> to Read, which fetches the raw text
 * with ReadStringValue and then parses it by target type. Writes go the other way: Write turns the
 * value into text, stores it with WriteStringValue and, when AutoLayout is on, rewrites the whole
 * file with Layout. Arrays are kept as numbered keys such as Name[0] and Name[1], found by probing
 * DoesKeyExist until the first missing index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;

namespace Rage
{
    /// <summary>
    /// Holds only the resolved path, the number format and the layout flag, so every call goes back
    /// to the file and nothing is cached between calls.
    /// </summary>
    public sealed class InitializationFile
    {
        /// <summary>
        /// Used to parse and format the float parts of vectors, quaternions and rotators, and in
        /// the fallback Convert calls, so the text written and the text read agree.
        /// </summary>
        private IFormatProvider formatProvider;

        public InitializationFile(string fileName, IFormatProvider provider, bool autoLayout)
        {
            // The path is made absolute once here, so a later change of working directory does not
            // move the file this instance points at.
            FileName = Path.GetFullPath(fileName);
            // A null provider falls back to the invariant culture, so "1.5" reads the same on any
            // machine.
            formatProvider = provider ?? CultureInfo.InvariantCulture;
            AutoLayout = autoLayout;
        }
        public InitializationFile(string fileName, bool autoLayout) : this(fileName, null, autoLayout) { }
        public InitializationFile(string fileName) : this(fileName, true) { }
        public string FileName { get; private set; }
        public bool AutoLayout { get; set; }
        public bool Exists => File.Exists(FileName);
        public string[] SectionNames
        {
            get
            {
                // A missing file gives an empty array rather than null.
                if (!Exists)
                {
                    return new string[0];
                }
                var chars = new char[65536];
                // Fills a 65536-char buffer with the section names separated by NUL characters and
                // returns how many chars were written.
                int count = IniNative.GetPrivateProfileSectionNamesW(chars, (uint)chars.Length, FileName);
                if (count <= 0)
                {
                    return new string[0];
                }
                var full = new string(chars, 0, count);
                // Drops the final terminator before splitting on NUL, so the split gives no
                // trailing empty name; for example "A\0B\0" becomes ["A", "B"].
                var split = full.Substring(0, full.Length - 1).Split(new[] { '\0' });
                return split;
            }
        }

        public void Create()
        {
            // Does nothing if the file is already there, so existing content is never truncated.
            if (!Exists)
            {
                var path = Path.GetDirectoryName(FileName);
                if (!Directory.Exists(path))
                {
                    // Creates any missing parent folders first, or the write below would fail.
                    Directory.CreateDirectory(path);
                }
                File.WriteAllText(FileName, string.Empty);
            }
        }
        public void Delete()
        {
            if (Exists)
            {
                File.Delete(FileName);
            }
        }
        public void DeleteKey(string sectionName, string keyName)
        {
            if (!Exists)
            {
                return;
            }
            // A null value passed to the native write is the form this class uses to remove a key.
            IniNative.WritePrivateProfileStringW(sectionName, keyName, null, FileName);
        }
        public void DeleteSection(string sectionName)
        {
            if (!Exists)
            {
                return;
            }
            // A null section body is used here to remove the whole section.
            IniNative.WritePrivateProfileSectionW(sectionName, null, FileName);
        }
        public bool DoesKeyExist(string sectionName, string keyName)
        {
            if (!Exists)
            {
                return false;
            }
            // Key names are matched ignoring case under the invariant culture, and a missing
            // section yields an empty array, so the result is false.
            var keyNames = GetKeyNames(sectionName);
            if (keyNames == null)
            {
                return false;
            }

            foreach (var key in keyNames)
            {
                if (key.Equals(keyName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }


            return false;
        }
        public bool DoesSectionExist(string sectionName)
        {
            if (!Exists)
            {
                return false;
            }
            // Re-reads all section names from the file on each call.
            var names = SectionNames;
            if (names == null)
            {
                return false;
            }

            foreach (var name in names)
            {
                if (name.Equals(sectionName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }


            return false;
        }
        /// <summary>
        /// Normalises spacing: it strips every blank or whitespace-only line, then puts one empty
        /// line before each line that starts with "[", except the first. For example "[A]", "",
        /// "x=1", "[B]" becomes "[A]", "x=1", "", "[B]". The file must exist, because it is read in
        /// full and written back.
        /// </summary>
        public void Layout()
        {
            var lines = File.ReadAllLines(FileName);
            var nofLines = new List<string>();
            for (int i = 0; i < lines.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(lines[i]))
                {
                    continue;
                }
                nofLines.Add(lines[i]);
            }
            lines = nofLines.ToArray();
            nofLines.Clear();
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    if (lines[i].StartsWith("["))
                    {
                        nofLines.Add(string.Empty);
                    }
                }
                nofLines.Add(lines[i]);
            }
            File.WriteAllLines(FileName, nofLines.ToArray());
            nofLines.Clear();
        }
        public T Read<T>(string sectionName, string keyName, T defaultValue)
        {
            var result = Read(sectionName, keyName, typeof(T), defaultValue);
            // A null result falls back to the caller's default before the cast.
            return (T)(result ?? defaultValue);
        }
        public object Read(string sectionName, string keyName, Type type, object defaultValue)
        {
            // With no default given, enums default to their zero value and non-nullable structs to
            // a new instance, so a missing key does not come back as null for those types.
            if (defaultValue == null)
            {
                if (type.IsEnum)
                {
                    defaultValue = Enum.ToObject(type, 0);
                }
                else if (type.IsValueType && Nullable.GetUnderlyingType(type) == null)
                {
                    defaultValue = Activator.CreateInstance(type);
                }
            }

            string value = null;
            var isArray = type.IsArray;
            var elementType = isArray ? type.GetElementType() : null;
            // Array reads skip the single-value lookup, because their data is held under indexed
            // keys instead.
            if (!isArray || elementType == null)
            {
                // A NUL is used as the lookup default, so a missing key is seen by its first char.
                // An empty value gives an empty string, whose FirstOrDefault is also NUL, so
                // "key=" also returns the default.
                value = ReadStringValue(sectionName, keyName, "\0");
                if (value.FirstOrDefault() == 0)
                {
                    return defaultValue;
                }
            }
            object result = null;
            if (isArray)
            {
                var index = -1;
                var list = new List<object>();
                // Probes Key[0], Key[1] and so on, and stops at the first index that is absent.
                // With Key[0] and Key[2] present but no Key[1], the result holds one element.
                while (true)
                {
                    index++;
                    var nKeyName = $"{keyName}[{index}]";
                    if (!DoesKeyExist(sectionName, nKeyName))
                    {
                        break;
                    }
                    // Each element goes through this same method with a null default, so a missing
                    // or bad element takes the element type's zero value.
                    var eValue = Read(sectionName, nKeyName, elementType, null);
                    list.Add(eValue);
                }
                // Copies the elements into an array of the real element type, so the caller can
                // cast the result to T[].
                var newArray = Array.CreateInstance(elementType, list.Count);
                index = -1;
                foreach (var o in list)
                {
                    index++;
                    newArray.SetValue(o, index);
                }
                result = newArray;
            }
            else if (type == typeof(string))
            {
                result = value;
            }
            else if (type.IsEnum)
            {
                // Matching of enum names ignores case; an unknown name throws rather than falling
                // back to the default.
                result = Enum.Parse(type, value, true);
            }
            else if (type == typeof(Color))
            {
                // The parts are read in the order alpha, red, green, blue, the same order Write
                // uses; each must parse as an integer.
                var parts = value.Split(new[] { ',' });
                if (parts.Length != 4)
                {
                    throw new InvalidOperationException("Invalid Color settings. Key: " + keyName + " Section: " + sectionName +
                                                        " must contain exactly 4 coma-separated components.");
                }
                var a = Convert.ToInt32(parts[0]);
                var r = Convert.ToInt32(parts[1]);
                var g = Convert.ToInt32(parts[2]);
                var b = Convert.ToInt32(parts[3]);
                result = Color.FromArgb(a, r, g, b);
            }
            else if (type == typeof(Vector2))
            {
                var parts = value.Split(new[] { ',' });
                if (parts.Length != 2)
                {
                    throw new InvalidOperationException("Invalid Vector2 settings. Key: " + keyName + " Section: " + sectionName +
                                                        " must contain exactly 2 coma-separated components.");
                }
                // Formatted parse errors in this and the next branches are not caught and reach
                // the caller; only the last branch falls back to the default.
                float x = Convert.ToSingle(parts[0], formatProvider);
                float y = Convert.ToSingle(parts[1], formatProvider);
                result = new Vector2(x, y);
            }
            else if (type == typeof(Vector3))
            {
                var parts = value.Split(new[] { ',' });
                if (parts.Length != 3)
                {
                    throw new InvalidOperationException("Invalid Vector3 settings. Key: " + keyName + " Section: " + sectionName +
                                                        " must contain exactly 3 coma-separated components.");
                }
                float x = Convert.ToSingle(parts[0], formatProvider);
                float y = Convert.ToSingle(parts[1], formatProvider);
                float z = Convert.ToSingle(parts[2], formatProvider);
                result = new Vector3(x, y, z);
            }
            else if (type == typeof(Vector4))
            {
                var parts = value.Split(new[] { ',' });
                if (parts.Length != 4)
                {
                    throw new InvalidOperationException("Invalid Vector4 settings. Key: " + keyName + " Section: " + sectionName +
                                                        " must contain exactly 4 coma-separated components.");
                }
                float x = Convert.ToSingle(parts[0], formatProvider);
                float y = Convert.ToSingle(parts[1], formatProvider);
                float z = Convert.ToSingle(parts[2], formatProvider);
                float w = Convert.ToSingle(parts[3], formatProvider);
                result = new Vector4(x, y, z, w);
            }
            else if (type == typeof(Quaternion))
            {
                var parts = value.Split(new[] { ',' });
                if (parts.Length != 4)
                {
                    throw new InvalidOperationException("Invalid Quaternion settings. Key: " + keyName + " Section: " + sectionName +
                                                        " must contain exactly 4 coma-separated components.");
                }
                float x = Convert.ToSingle(parts[0], formatProvider);
                float y = Convert.ToSingle(parts[1], formatProvider);
                float z = Convert.ToSingle(parts[2], formatProvider);
                float w = Convert.ToSingle(parts[3], formatProvider);
                result = new Quaternion(x, y, z, w);
            }
            else if (type == typeof(Rotator))
            {
                var parts = value.Split(new[] { ',' });
                if (parts.Length != 3)
                {
                    throw new InvalidOperationException("Invalid Rotator settings. Key: " + keyName + " Section: " + sectionName +
                                                        " must contain exactly 3 coma-separated components.");
                }
                // The parts are in the order pitch, roll, yaw, matching the order Write produces.
                float pitch = Convert.ToSingle(parts[0], formatProvider);
                float roll = Convert.ToSingle(parts[1], formatProvider);
                float yaw = Convert.ToSingle(parts[2], formatProvider);
                result = new Rotator(pitch, roll, yaw);
            }
            else
            {
                try
                {
                    // Nullable types convert to their underlying type. For example, "42" read as
                    // int? becomes a boxed 42.
                    result = Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, formatProvider);
                }
                catch
                {
                    // Any conversion failure here gives the default instead of an exception.
                    return defaultValue;
                }
            }

            return result;
        }
        public void ReCreate()
        {
            // Leaves an empty file in place of the old one.
            Delete();
            Create();
        }
        public bool Write<T>(string sectionName, string keyName, T[] value)
        {
            var index = -1;
            // Clears the old indexed keys first, up to the first gap, so writing a shorter array
            // leaves no stale trailing elements. Keys past a gap are not reached.
            while (true)
            {
                index++;
                var nKeyName = $"{keyName}[{index}]";
                if (!DoesKeyExist(sectionName, nKeyName))
                {
                    break;
                }
                DeleteKey(sectionName, nKeyName);
            }

            bool result = true;
            index = -1;
            foreach (object o in value)
            {
                index++;
                var nKeyName = $"{keyName}[{index}]";
                // Each element is boxed as object, but the type patterns in Write still match the
                // boxed struct. With AutoLayout on, the file is laid out again after every
                // element.
                if (!Write<object>(sectionName, nKeyName, o))
                {
                    // One failed element does not stop the loop; the method returns false once all
                    // elements have been tried.
                    result = false;
                }
            }

            return result;
        }
        public bool Write<T>(string sectionName, string keyName, T value)
        {
            string protoValue = null;
            switch (value)
            {
                case Color newValue:
                    // Colors are written as four plain integers, A,R,G,B, the format the Color
                    // branch of Read expects.
                    protoValue = $"{newValue.A},{newValue.R},{newValue.G},{newValue.B}";
                    break;
                case Vector2 newValue:
                    protoValue = string.Format(formatProvider, "{0},{1}", newValue.X, newValue.Y);
                    break;
                case Vector3 newValue:
                    protoValue = string.Format(formatProvider, "{0},{1},{2}", newValue.X, newValue.Y, newValue.Z);
                    break;
                case Vector4 newValue:
                    protoValue = string.Format(formatProvider, "{0},{1},{2},{3}", newValue.X, newValue.Y, newValue.Z, newValue.W);
                    break;
                case Quaternion newValue:
                    protoValue = string.Format(formatProvider, "{0},{1},{2},{3}", newValue.X, newValue.Y, newValue.Z, newValue.W);
                    break;
                case Rotator newValue:
                    protoValue = string.Format(formatProvider, "{0},{1},{2}", newValue.Pitch, newValue.Roll, newValue.Yaw);
                    break;
                default:
                    // Any other value is turned into text with the stored provider, so Read's
                    // fallback conversion can parse it back.
                    protoValue = Convert.ToString(value, formatProvider);
                    break;
            }

            var result = WriteStringValue(sectionName, keyName, protoValue);
            if (AutoLayout)
            {
                Layout();
            }

            return result;
        }
        public string[] GetKeyNames(string sectionName)
        {
            var names = new string[] { };
            // Returns an empty array, never null, when the file or the section is missing.
            if (Exists && DoesSectionExist(sectionName))
            {
                var chars = new char[65536];
                int count = IniNative.GetPrivateProfileSectionW(sectionName, chars, (uint)chars.Length, FileName);
                // A count of 65534, the buffer length minus two, is taken to mean the section did
                // not fit, and this throws rather than returning a cut-off list.
                if (count == chars.Length - 2)
                {
                    throw new InvalidOperationException("The buffer is too small.");
                }

                if (count > 0)
                {
                    var full = new string(chars, 0, count);
                    // Each entry in the section block is a "key=value" pair ended by NUL, and the
                    // last terminator is dropped before splitting.
                    var split = full.Substring(0, full.Length - 1).Split(new[] { '\0' });
                    for (int i = 0; i < split.Length; i++)
                    {
                        if (split[i].Contains("="))
                        {
                            // Keeps only the text before the first '=', so "a=b=c" gives "a"; an
                            // entry with no '=' is kept whole.
                            split[i] = split[i].Substring(0, split[i].IndexOf("=", StringComparison.Ordinal));
                        }
                    }
                    names = split;
                }
            }

            return names;
        }
        private string ReadStringValue(string sectionName, string keyName, string localizedValue)
        {
            var chars = new char[65536];
            // The native call returns how many chars it copied, which sets where the string ends;
            // localizedValue is what it yields when the key is absent.
            int count = (int)IniNative.GetPrivateProfileStringW(sectionName, keyName, localizedValue, chars, (uint)chars.Length, FileName);
            var full = new string(chars, 0, count);
            return full;
        }
        private bool WriteStringValue(string sectionName, string keyName, string value)
        {
            // Returns the native call's success flag unchanged.
            return IniNative.WritePrivateProfileStringW(sectionName, keyName, value, FileName);
        }
    }
}
