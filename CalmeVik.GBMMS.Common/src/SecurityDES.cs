/*
 * Turns a password into its stored form by DES-encrypting its UTF-16 bytes under a fixed key and
 * Base64-encoding the result. It also builds 8-byte keys from a fixed prefix plus a value. KeyCode
 * rejects every code.
 */
using System;
using System.Text;

namespace CalmeVik.GBMMS.Common
{
    /// <summary>
    /// 密码转换及试用文件密钥
    /// </summary>
    public sealed class SecurityDES
    {
        private static readonly byte[] pwdKey = Encoding.ASCII.GetBytes("GBMMSPwd");

        /// <summary>
        /// 将密码转换为保存形式
        /// </summary>
        public static string ConvertSecString(string value)
        {
            DES des = new DES();
            des.SetKey(pwdKey);
            // UTF-16 takes 2 bytes per character, so "ab" is 4 bytes, is padded to one 8-byte
            // block, and gives 12 Base64 characters.
            byte[] source = Encoding.Unicode.GetBytes(value);
            return Convert.ToBase64String(des.Encrypt(source, 0, source.Length));
        }

        /// <summary>
        /// 使用天数文件的密钥
        /// </summary>
        public static byte[] GetDayBytes(string value)
        {
            return GetBytes("UseDay" + value);
        }

        /// <summary>
        /// 有效期文件的密钥
        /// </summary>
        public static byte[] GetYearBytes(string value)
        {
            return GetBytes("Valid" + value);
        }

        private static byte[] GetBytes(string value)
        {
            byte[] key = new byte[8];
            // The text is padded with '#' to at least 8 characters, and only its first 8 are used:
            // "UseDay" + "1" gives "UseDay1#", while "Valid" + "abcd" gives "Validabc".
            Encoding.ASCII.GetBytes(value.PadRight(8, '#'), 0, 8, key, 0);
            return key;
        }
    }

    /// <summary>
    /// 注册码检查：没有可用的注册码，任何注册码都不通过
    /// </summary>
    public class KeyCode
    {
        public bool IsRegisterCode(string code)
        {
            return false;
        }
    }
}
