/*
 * Wraps DES in ECB mode. DES encrypts and decrypts whole buffers with PKCS7 padding, while
 * DESInternal decrypts a single 8-byte block with no padding. Both shape their key through ToKey
 * and get their transforms from Create, which works on a copy of the key.
 */
using System;
using System.Security.Cryptography;

namespace CalmeVik.GBMMS.Common
{
    /// <summary>
    /// DES加密解密(整段内容)
    /// </summary>
    public class DES
    {
        private byte[] key = new byte[8];

        public void SetKey(byte[] keyBytes)
        {
            key = DESInternal.ToKey(keyBytes);
        }

        public byte[] Encrypt(byte[] data, int offset, int count)
        {
            // PKCS7 always adds padding, so the output rounds up to the next multiple of 8, and a
            // whole extra block is added when count already is one: 16 bytes in give 24 out.
            return DESInternal.Create(key, PaddingMode.PKCS7, true).TransformFinalBlock(data, offset, count);
        }

        public byte[] Decrypt(byte[] data)
        {
            // The input must be a whole number of 8-byte blocks ending in valid padding, or
            // TransformFinalBlock throws CryptographicException.
            return DESInternal.Create(key, PaddingMode.PKCS7, false).TransformFinalBlock(data, 0, data.Length);
        }
    }

    /// <summary>
    /// DES加密解密(按8字节分组)
    /// </summary>
    public class DESInternal
    {
        private byte[] key = new byte[8];

        public void SetKey(byte[] keyBytes)
        {
            key = ToKey(keyBytes);
        }

        public byte[] Decrypt(byte[] block)
        {
            // Only the first 8 bytes of block are decrypted; a shorter array throws.
            return Create(key, PaddingMode.None, false).TransformFinalBlock(block, 0, 8);
        }

        internal static byte[] ToKey(byte[] keyBytes)
        {
            byte[] key = new byte[8];
            // Longer keys are cut to 8 bytes and shorter ones are zero-filled: a 5-byte key
            // becomes those 5 bytes plus 3 zeros.
            Array.Copy(keyBytes, key, Math.Min(8, keyBytes.Length));
            return key;
        }

        internal static ICryptoTransform Create(byte[] key, PaddingMode padding, bool encrypt)
        {
            System.Security.Cryptography.DES des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.ECB;
            des.Padding = padding;
            // The clone leaves the caller's key array unchanged when the weak-key bit is flipped
            // below.
            byte[] used = (byte[])key.Clone();
            // DESCryptoServiceProvider refuses weak keys; such a key is used with one bit changed.
            if (System.Security.Cryptography.DES.IsWeakKey(used) || System.Security.Cryptography.DES.IsSemiWeakKey(used))
                used[7] ^= 0x10;
            // ECB uses no IV, so null is passed.
            return encrypt ? des.CreateEncryptor(used, null) : des.CreateDecryptor(used, null);
        }
    }
}
