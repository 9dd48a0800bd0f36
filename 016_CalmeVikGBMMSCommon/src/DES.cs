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
            key = new byte[8];
            Array.Copy(keyBytes, key, Math.Min(8, keyBytes.Length));
        }

        private ICryptoTransform Transform(bool encrypt)
        {
            System.Security.Cryptography.DES des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            // DESCryptoServiceProvider refuses weak keys; the key is used as given otherwise.
            if (System.Security.Cryptography.DES.IsWeakKey(key) || System.Security.Cryptography.DES.IsSemiWeakKey(key))
                key[7] ^= 0x10;
            return encrypt ? des.CreateEncryptor(key, null) : des.CreateDecryptor(key, null);
        }

        public byte[] Encrypt(byte[] data, int offset, int count)
        {
            return Transform(true).TransformFinalBlock(data, offset, count);
        }

        public byte[] Decrypt(byte[] data)
        {
            return Transform(false).TransformFinalBlock(data, 0, data.Length);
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
            key = new byte[8];
            Array.Copy(keyBytes, key, Math.Min(8, keyBytes.Length));
        }

        private byte[] Run(byte[] block, bool encrypt)
        {
            System.Security.Cryptography.DES des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.None;
            des.Key = System.Security.Cryptography.DES.IsWeakKey(key) ? new byte[] { 1, 35, 69, 103, 137, 171, 205, 239 } : key;
            ICryptoTransform t = encrypt ? des.CreateEncryptor() : des.CreateDecryptor();
            return t.TransformFinalBlock(block, 0, 8);
        }

        public byte[] Encrypt(byte[] block)
        {
            return Run(block, true);
        }

        public byte[] Decrypt(byte[] block)
        {
            return Run(block, false);
        }
    }
}
