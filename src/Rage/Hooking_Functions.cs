/*
 * Groups three sets of helpers in the Rage namespace: event-argument classes that hand one entity
 * to event handlers, a Debug class whose debugger hooks compile away outside DEBUG builds, and
 * CryptographyHelper. CryptographyHelper offers a Jenkins one-at-a-time string hash, an AES
 * encrypt and decrypt pair that must share the same fixed salt, vector, key size and iteration
 * settings to round-trip, and MD5 and SHA wrappers that all funnel into a private ComputeHexHash
 * returning lowercase hex. The only state changed after startup is Debug's drawing switch.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Rage.Native;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using SlimDX;
using System.IO;

namespace Rage
{
    #region Events
    /// <summary>
    /// Carries one Vehicle to handlers; the internal constructor means only this assembly creates
    /// instances, and the readonly field fixes the vehicle for the object's lifetime.
    /// </summary>
    [Serializable]
    public class VehicleEventArgs : EventArgs
    {
        private readonly Vehicle vehicle;

        internal VehicleEventArgs(Vehicle vehicle)
        {
            this.vehicle = vehicle;
        }

        public Vehicle Vehicle => vehicle;
    }

    /// <summary>
    /// Same shape as VehicleEventArgs, holding a Ped.
    /// </summary>
    [Serializable]
    public class PedEventArgs : EventArgs
    {
        private readonly Ped ped;

        internal PedEventArgs(Ped ped)
        {
            this.ped = ped;
        }

        public Ped Ped => ped;
    }

    /// <summary>
    /// Same shape again, holding a Prop.
    /// </summary>
    [Serializable]
    public class PropEventArgs : EventArgs
    {
        private readonly Prop prop;

        internal PropEventArgs(Prop prop)
        {
            this.prop = prop;
        }

        public Prop Prop => prop;
    }

    /// <summary>
    /// Generic form of the classes above; the constraint limits T to Entity or a subclass, so
    /// handlers get the concrete type without casting.
    /// </summary>
    [Serializable]
    public class EntityEventArgs<T> : EventArgs where T : Entity
    {
        private readonly T entity;

        internal EntityEventArgs(T entity)
        {
            this.entity = entity;
        }

        public T Entity => entity;
    }
    #endregion
}

namespace Rage
{
    /// <summary>
    /// The methods marked Conditional("DEBUG") have their calls removed by the compiler from any
    /// caller built without the DEBUG symbol, while the properties exist in every build.
    /// </summary>
    public static class Debug
    {
        #region Static constructor

        /// <summary>
        /// Drawing starts enabled; the static constructor runs before any member of the class is
        /// first used.
        /// </summary>
        static Debug()
        {
            isDrawingEnabled = true;
        }

        #endregion

        #region Private static fields

        private static bool isDrawingEnabled;

        #endregion

        #region Public static properties

        public static bool IsDrawingEnabled { get => isDrawingEnabled; set => isDrawingEnabled = value; }
        /// <summary>
        /// Read live from the runtime, so it can change during a run as a debugger attaches or
        /// detaches.
        /// </summary>
        public static bool IsAttached => System.Diagnostics.Debugger.IsAttached;

        #endregion

        #region Public static methods

        /// <summary>
        /// Plays an 1800 Hz tone for 250 ms, blocking the calling thread for that time.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerStepThrough]
        [Conditional("DEBUG")]
        internal static void BeepAlert()
        {
            Console.Beep(1800, 250);
        }

        /// <summary>
        /// Only launches a debugger when none is attached; if one already is, nothing happens,
        /// unlike AttachAndOrBreak, which breaks in that case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerStepThrough]
        [Conditional("DEBUG")]
        public static void AttachThenBreak()
        {
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Launch();
            }
        }

        /// <summary>
        /// Breaks here when a debugger is attached, otherwise calls Debugger.Launch to start and
        /// attach one.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerStepThrough]
        [Conditional("DEBUG")]
        public static void AttachAndOrBreak()
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                System.Diagnostics.Debugger.Break();
            }
            else
            {
                System.Diagnostics.Debugger.Launch();
            }
        }

        #endregion
    }


}
namespace Rage
{
    /// <summary>
    /// Every method allocates its own algorithm objects, so calls share no cipher or hash state.
    /// </summary>
    public static class CryptographyHelper
    {
        /// <summary>
        /// Passed to PasswordDeriveBytes; changing it changes every derived key, so data encrypted
        /// before the change no longer decrypts.
        /// </summary>
        private static int NumberOfIterations = 0x2;
        /// <summary>
        /// In bits; KeySize / 8 asks PasswordDeriveBytes for 32 bytes, which makes AesManaged use
        /// AES-256.
        /// </summary>
        private static int KeySize = 0x100;
        /// <summary>
        /// Hash used only inside PasswordDeriveBytes for key derivation, not by the
        /// GenerateSHA1Hash methods.
        /// </summary>
        private static string HashAlgorithmName = "SHA1";
        /// <summary>
        /// Its ASCII bytes are the salt for both encryption and decryption, so both must read the
        /// same value.
        /// </summary>
        private static string SaltValue = "!!?zG2o5J80JnlDxPGoY4TQ";
        /// <summary>
        /// Its ASCII bytes become the CBC initialisation vector, which AES requires to be exactly
        /// 16 bytes, so the string's length must stay at that block size.
        /// </summary>
        private static string VectorValue = "ULnUQfgBo484VQkR";

        /// <summary>
        /// Computes a 32-bit Jenkins one-at-a-time hash, mapping backslashes to forward slashes
        /// and, when the text opens with a double quote, hashing only up to the closing quote.
        /// Letter case is kept, so A and a hash differently. Null or empty text returns 0; any
        /// other text returns at least 2.
        /// </summary>
        public static UInt32 JenkinsOneAtATime(string text)
        {
            // unchecked makes the shifts and additions wrap modulo 2^32 instead of throwing in a
            // checked build.
            unchecked
            {
                if (string.IsNullOrEmpty(text))
                {
                    return (0);
                }

                UInt32 Value = 0;
                bool UseQuotes = false;

                // Trim leading quotes if found
                int Index = 0;
                // Indexing position 0 cannot fail because empty text already returned; a leading
                // quote switches on quoted mode and is itself not hashed.
                if (text[Index] == '\"')
                {
                    UseQuotes = true;
                    ++Index;
                }

                // Hash the content
                while (Index < text.Length)
                {
                    // In quoted mode the closing quote ends hashing, so for input "ab"cd only ab
                    // is hashed; an unclosed quote hashes to the end, and a lone quote hashes
                    // nothing and returns 2.
                    if (UseQuotes && text[Index] == '\"')
                    {
                        break;
                    }

                    char Letter = text[Index];

                    // Always use forward slash
                    if (Letter == '\\')
                    {
                        Letter = '/';
                    }

                    // Each UTF-16 code unit is widened to 32 bits as is; because of the mapping
                    // above, a\b and a/b hash alike.
                    UInt32 Temp = (UInt32)Letter;

                    // Hash it
                    Temp += Value;
                    // Worked step: with Value 0 and letter a (97), Temp is 97, then 99425 after
                    // adding 97 << 10, and Value ends as 99425 ^ (99425 >> 6) = 98928.
                    Value = Temp << 10;
                    Temp += Value;
                    Value = Temp >> 6;
                    Value ^= Temp;
                    ++Index;
                }

                // Finalize the value
                UInt32 Temp2 = Value << 3;
                // Together with the previous line this multiplies Value by 9; the next line xors
                // in its own right shift by 11, and the last multiplies by 32769 through shift and
                // add.
                Temp2 = (Value + Temp2);
                Temp2 = ((Temp2 >> 11) ^ Temp2);
                Value = ((Temp2 << 15) + Temp2);

                // Return mimumum value of 2
                if (Value < 2)
                {
                    // 0 becomes 2 and 1 becomes 3, so non-empty text never returns 0 or 1 and only
                    // null or empty text returns 0.
                    Value += 2;
                }

                return (Value);
            }
        }

        /// <summary>
        /// Reverses EncryptRijndael: derives the same key from the password and fixed salt, takes
        /// the fixed vector as IV, and runs an AES-CBC decryptor over the whole input. Returns the
        /// plaintext, or null when anything throws, typically because a wrong password or truncated
        /// data fails the padding check.
        /// </summary>
        public static byte[] DecryptRijndael(byte[] valueBytes, string password)
        {
            // convert ascii
            byte[] ivBytes = Encoding.ASCII.GetBytes(VectorValue);

            // convert ascii with salt
            byte[] saltBytes = Encoding.ASCII.GetBytes(SaltValue);

            // instance of rijndael algorithm
            AesManaged mInstance = new AesManaged();

            byte[] decrypted;
            lock (mInstance)
            {
                // Must match EncryptRijndael exactly in password, salt, hash name and iteration
                // count, otherwise a different key comes out.
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(password, saltBytes, HashAlgorithmName,
                    NumberOfIterations);

                // A fresh PasswordDeriveBytes is needed per call because GetBytes continues from
                // where earlier calls on the same instance stopped.
                byte[] keyBytes = pdb.GetBytes(KeySize / 8);

                // set mode
                mInstance.Mode = CipherMode.CBC;

                // pass in key & ivBytes for decryptor

                try
                {
                    ICryptoTransform decryptor;
                    MemoryStream memoryStream;
                    CryptoStream cryptoStream;

                    // Padding stays at the AesManaged default, PKCS7, which the decryptor strips,
                    // so 32 ciphertext bytes made from 20 plaintext bytes come back as 20.
                    lock (decryptor = mInstance.CreateDecryptor(keyBytes, ivBytes))
                    {
                        lock (memoryStream = new MemoryStream(valueBytes))
                        {
                            lock (cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                            {
                                using (MemoryStream plainStream = new MemoryStream())
                                {
                                    // Reading to the end is what processes the final block, so any
                                    // padding error surfaces here.
                                    cryptoStream.CopyTo(plainStream);
                                    decrypted = plainStream.ToArray();
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Every failure, including a null valueBytes rejected by the MemoryStream
                    // constructor, becomes null, so callers check the result rather than catch.
                    return null;
                }
                // Clear releases the algorithm's resources.
                mInstance.Clear();
            }
            return decrypted;

        }

        //Function to Encrypt
        public static byte[] EncryptRijndael(byte[] valueBytes, string password)
        {

            //Convert To Ascii
            byte[] IVBytes = Encoding.ASCII.GetBytes(VectorValue);
            // Encrypts with AES-256 in CBC mode using a password-derived key plus the fixed salt
            // and vector, so equal input and password always give equal output. PKCS7 padding
            // rounds up to the next multiple of 16 and adds a full block when already aligned: 20
            // bytes become 32, and 16 bytes also become 32. Unlike DecryptRijndael, exceptions
            // propagate, and a null valueBytes throws when its Length is read.
            byte[] SaltValueBytes = Encoding.ASCII.GetBytes(SaltValue);

            byte[] encrypted = null;
            //Instance Of Rijndael Algo
            AesManaged mInstance = new AesManaged();
            lock (mInstance)
            {
                PasswordDeriveBytes pwdBytes = new
                PasswordDeriveBytes(password, SaltValueBytes, HashAlgorithmName, NumberOfIterations);

                // Comes out equal to the key in DecryptRijndael for the same password, which lets
                // the two methods round-trip.
                byte[] keyBytes = pwdBytes.GetBytes(KeySize / 8);

                //Set Mode
                mInstance.Mode = CipherMode.CBC;

                //Pass In Key And IVBytes For Encryption.
                ICryptoTransform encryptor;
                lock (encryptor = mInstance.CreateEncryptor(keyBytes, IVBytes))
                {
                    MemoryStream MemStream;
                    lock (MemStream = new MemoryStream())
                    {
                        CryptoStream cryptoStream;
                        lock (cryptoStream = new CryptoStream(MemStream, encryptor, CryptoStreamMode.Write))
                        {
                            cryptoStream.Write(valueBytes, 0, valueBytes.Length);
                            // Writes the padded last block into MemStream; calling ToArray before
                            // this would leave the final block out of the result.
                            cryptoStream.FlushFinalBlock();
                            encrypted = MemStream.ToArray();
                        }
                    }
                }
                mInstance.Clear();
            }
            return encrypted;
        }


        #region File Hash Functions

        /// <summary>
        /// Generate the MD5 Hash for a given string.
        /// </summary>
        /// <param name="text">The string for which to generate the hash.</param>
        /// <param name="encoding">The character encoding to use when decoding the string.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="text"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateMD5Hash(string text, Encoding encoding)
        {
            // The provider is created and disposed per call; the result is 32 lowercase hex
            // characters.
            using (var md5 = new MD5CryptoServiceProvider())
            {
                return ComputeHexHash(md5, text, encoding);
            }
        }

        /// <summary>
        /// Generate the MD5 Hash for a given string using UTF8 encoding.
        /// </summary>
        /// <param name="text">The string for which to generate the hash.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="text"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateMD5Hash(string text)
        {
            return GenerateMD5Hash(text, Encoding.UTF8);
        }

        /// <summary>
        /// Generate the MD5 Hash for a given stream of data.
        /// </summary>
        /// <param name="stream">The stream of data for which to generate the hash.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="stream"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateMD5Hash(Stream stream)
        {
            using (var md5 = new MD5CryptoServiceProvider())
            {
                // Hashes from the stream's current position to its end, leaving the stream
                // positioned at the end.
                return ComputeHexHash(md5, stream);
            }
        }

        /// <summary>
        /// Generate the SHA-1 Hash for a given string.
        /// </summary>
        /// <param name="text">The string for which to generate the hash.</param>
        /// <param name="encoding">The character encoding to use when decoding the string.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="text"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA1Hash(string text, Encoding encoding)
        {
            using (var sha1Hash = new SHA1CryptoServiceProvider())
            {
                // A SHA-1 digest is 20 bytes, giving 40 hex characters.
                return ComputeHexHash(sha1Hash, text, encoding);
            }
        }

        /// <summary>
        /// Generate the SHA-1 Hash for a given string using UTF8 encoding.
        /// </summary>
        /// <param name="text">The string for which to generate the hash.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="text"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA1Hash(string text)
        {
            return GenerateSHA1Hash(text, Encoding.UTF8);
        }
        /// <summary>
        /// Generate the SHA-1 Hash for a given stream of data.
        /// </summary>
        /// <param name="stream">The stream of data for which to generate the hash.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="stream"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA1Hash(Stream stream)
        {
            using (var sha1Hash = new SHA1CryptoServiceProvider())
            {
                return ComputeHexHash(sha1Hash, stream);
            }
        }

        /// <summary>
        /// Generate the SHA-256 Hash for a given string.
        /// </summary>
        /// <param name="text">The string for which to generate the hash.</param>
        /// <param name="encoding">The character encoding to use when decoding the string.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="text"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA256Hash(string text, Encoding encoding)
        {
            using (var sha256Hash = new SHA256CryptoServiceProvider())
            {
                // A SHA-256 digest gives 64 hex characters.
                return ComputeHexHash(sha256Hash, text, encoding);
            }
        }

        /// <summary>
        /// Generate the SHA-256 Hash for a given string using UTF8 encoding.
        /// </summary>
        /// <param name="text">The string for which to generate the hash.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="text"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA256Hash(string text)
        {
            return GenerateSHA256Hash(text, Encoding.UTF8);
        }

        /// <summary>
        /// Generate the SHA-256 Hash for a given stream of data.
        /// </summary>
        /// <param name="stream">The stream of data for which to generate the hash.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="stream"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA256Hash(Stream stream)
        {
            using (var sha256Hash = new SHA256CryptoServiceProvider())
            {
                return ComputeHexHash(sha256Hash, stream);
            }
        }

        /// <summary>
        /// Generate the SHA-384 Hash for a given string.
        /// </summary>
        /// <param name="text">The string for which to generate the hash.</param>
        /// <param name="encoding">The character encoding to use when decoding the string.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="text"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA384Hash(string text, Encoding encoding)
        {
            using (var sha384Hash = new SHA384CryptoServiceProvider())
            {
                // A SHA-384 digest gives 96 hex characters.
                return ComputeHexHash(sha384Hash, text, encoding);
            }
        }

        /// <summary>
        /// Generate the SHA-384 Hash for a given string using UTF8 encoding.
        /// </summary>
        /// <param name="text">The string for which to generate the hash.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="text"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA384Hash(string text)
        {
            return GenerateSHA384Hash(text, Encoding.UTF8);
        }

        /// <summary>
        /// Generate the SHA-384 Hash for a given stream of data.
        /// </summary>
        /// <param name="stream">The stream of data for which to generate the hash.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="stream"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA384Hash(Stream stream)
        {
            using (var sha384Hash = new SHA384CryptoServiceProvider())
            {
                return ComputeHexHash(sha384Hash, stream);
            }
        }

        /// <summary>
        /// Generate the SHA-512 Hash for a given string.
        /// </summary>
        /// <param name="text">The string for which to generate the hash.</param>
        /// <param name="encoding">The character encoding to use when decoding the string.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="text"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA512Hash(string text, Encoding encoding)
        {
            using (var sha512Hash = new SHA512CryptoServiceProvider())
            {
                // A SHA-512 digest gives 128 hex characters.
                return ComputeHexHash(sha512Hash, text, encoding);
            }
        }

        /// <summary>
        /// Generate the SHA-512 Hash for a given string using UTF8 encoding.
        /// </summary>
        /// <param name="text">The string for which to generate the hash.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="text"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA512Hash(string text)
        {
            return GenerateSHA512Hash(text, Encoding.UTF8);
        }

        /// <summary>
        /// Generate the SHA-512 Hash for a given stream of data.
        /// </summary>
        /// <param name="stream">The stream of data for which to generate the hash.</param>
        /// <returns>The lowercase string representation of the computed hash.</returns>
        /// <exception cref="ArgumentNullException">The <paramref name="stream"/> parameter was <see langword="null"/>.</exception>
        public static string GenerateSHA512Hash(Stream stream)
        {
            using (var sha512Hash = new SHA512CryptoServiceProvider())
            {
                return ComputeHexHash(sha512Hash, stream);
            }
        }

        #endregion

        #region Private hash helpers

        /// <summary>
        /// Hashes the stream and writes each digest byte, in array order, as two lowercase hex
        /// digits.
        /// </summary>
        static private string ComputeHexHash(HashAlgorithm hashAlgorithm, Stream stream)
        {
            // Check arguments.
            if (hashAlgorithm == null)
                throw new ArgumentNullException("hashAlgorithm");

            if (stream == null)
                throw new ArgumentNullException("stream");

            // Two characters per digest byte: HashSize 256 gives 256 / 8 * 2 = 64, so the builder
            // never has to grow.
            var charBufferSize = (hashAlgorithm.HashSize / 8) * 2;
            var hash = hashAlgorithm.ComputeHash(stream);
            var stringBuilder = new StringBuilder(charBufferSize);

            // We are actually ending up with a HashSize / 8 sized array of
            // bytes; each byte must be represented by two chars.

            for (int i = 0; i < hash.Length; i++)
            {
                // x2 always writes two digits, so byte 0x0A becomes 0a rather than a, keeping the
                // output length fixed.
                stringBuilder.Append(hash[i].ToString("x2"));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Encodes the text as UTF8 before hashing.
        /// </summary>
        static private string ComputeHexHash(HashAlgorithm hashAlgorithm, string text)
        {
            return ComputeHexHash(hashAlgorithm, text, Encoding.UTF8);
        }

        /// <summary>
        /// All three arguments are checked first, so a null encoding throws ArgumentNullException
        /// here rather than failing later inside GetBytes.
        /// </summary>
        static private string ComputeHexHash(HashAlgorithm hashAlgorithm, string text, Encoding encoding)
        {
            // Check arguments.
            if (hashAlgorithm == null)
                throw new ArgumentNullException("hashAlgorithm");

            if (text == null)
                throw new ArgumentNullException("text");

            if (encoding == null)
                throw new ArgumentNullException("encoding");


            // The encoding fixes the bytes and so the digest: the same text under UTF8 and under
            // UTF-16 hashes differently.
            var bytes = encoding.GetBytes(text);
            return ComputeHexHash(hashAlgorithm, bytes);
        }

        /// <summary>
        /// End point of the text overloads, applying the same hex formatting as the stream version
        /// to an in-memory array.
        /// </summary>
        private static string ComputeHexHash(HashAlgorithm hashAlgorithm, byte[] bytes)
        {
            // Check arguments.
            if (hashAlgorithm == null)
                throw new ArgumentNullException("hashAlgorithm");

            if (bytes == null)
                throw new ArgumentNullException("bytes");

            var charBufferSize = (hashAlgorithm.HashSize / 8) * 2;
            var hash = hashAlgorithm.ComputeHash(bytes);
            var stringBuilder = new StringBuilder(charBufferSize);

            // We are actually ending up with a HashSize / 8 sized array of
            // bytes; each byte must be represented by two chars.

            for (int i = 0; i < hash.Length; i++)
            {
                stringBuilder.Append(hash[i].ToString("x2"));
            }

            return stringBuilder.ToString();
        }

        #endregion
    }
}
