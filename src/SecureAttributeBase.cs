using System;
using System.Text;

/// <summary>
/// Base class for attributes whose value may be stored encrypted.
/// </summary>
internal abstract class SecureAttributeBase : Attribute
{
    private static byte[] encryptedData = Module.lz<byte[]>(1499344955u);
    private static byte[] keyBytes = Module.lz<byte[]>(4011651314u);

    private uint encryptionKey;

    private readonly string value;
    private readonly int position;

    /// <summary>
    /// Creates a new SecureAttributeBase with a value and a position.
    /// </summary>
    /// <param name="value">The plain value.</param>
    /// <param name="position">The position of this entry.</param>
    public SecureAttributeBase(string value, int position)
    {
        this.value = value;
        // While the key is 0, DecryptedValue returns the plain value. Any other key ignores that
        // value.
        this.encryptionKey = 0x00000000;

        this.position = position;
    }

    /// <summary>
    /// Gets or sets the encryption key.
    /// </summary>
    /// <remarks>
    /// As long as this is not 0x00000000, the value will be read from the encrypted data.
    /// </remarks>
    public uint EncryptionKey { get { return this.encryptionKey; } set { this.encryptionKey = value; } }

    /// <summary>
    /// Gets the decrypted value.
    /// </summary>
    public string DecryptedValue
    {
        get
        {
            string str;
            // A nonzero key XORed with the first four bytes of keyBytes gives the byte offset of a
            // record. The record is a 4-byte length, then that many payload bytes.
            uint offset = this.encryptionKey;
            uint key = BitConverter.ToUInt32(keyBytes, 0);
            if (offset != 0)
            {
                offset ^= key;
                // The offset must leave room for the length and payload inside encryptedData, or
                // BitConverter or Array.Copy throws.
                int length = BitConverter.ToInt32(encryptedData, (int)offset);
                byte[] destinationArray = new byte[length];
                Array.Copy(encryptedData, offset + 4, destinationArray, 0, length);
                byte[] buffer2 = keyBytes;
                // Each payload byte is XORed with keyBytes cyclically and then read as UTF-8. This
                // repeats on every get, with no caching.
                for (int i = 0; i < destinationArray.Length; i++)
                {
                    destinationArray[i] ^= buffer2[i % buffer2.Length];
                }
                str = Encoding.UTF8.GetString(destinationArray);
            }
            else
            {
                str = this.value;
            }
            return str;
        }
    }

    /// <summary>
    /// Gets the position of this entry.
    /// </summary>
    public int Position => this.position;
}
