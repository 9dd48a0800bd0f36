/*
 * Stores a string encrypted in a file under the application path and reads it back. SetType
 * encodes it as UTF-16, encrypts it and overwrites the file, while GetType reads the whole file,
 * decrypts it and decodes it. Both use one shared DES instance and set the same key before each
 * use.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace CalmeVik.GBMMS.Common
{
    /// <summary>
    /// DataBase 数据库密码管理
    /// </summary>
    public sealed class DataBase
    {
        private static byte[] keyPwd = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };
        private static DES desPwd = new DES();


        //使用自定义DES方法把内容加密存储到程序目录下的指定文件中
        public static void SetType(string strType, string strVer)
        {
            // The path is AppPath() joined directly to the name, so any separator must come from
            // AppPath(). FileMode.Create truncates an existing file.
            FileStream fsWriter = new FileStream(DataBaseInfo.AppPath() + strType, FileMode.Create, FileAccess.Write);
            try
            {

                byte[] bytVer = Encoding.Unicode.GetBytes(strVer);
                desPwd.SetKey(keyPwd);
                byte[] bytOutVer = desPwd.Encrypt(bytVer, 0, bytVer.Length);
                fsWriter.Write(bytOutVer, 0, bytOutVer.Length);
                fsWriter.Flush();
                fsWriter.Close();
            }
            catch
            {
                fsWriter.Close();
                // Rethrows the original exception once the stream is closed.
                throw;
            }
        }

        //使用DES方法解密程序目录下指定文件中的内容
        public static string GetType(string dbType)
        {
            string strRet = "";
            // A missing file gives an empty string instead of an exception.
            if (!File.Exists(DataBaseInfo.AppPath() + dbType))
                return strRet;
            FileStream fsReader = new FileStream(DataBaseInfo.AppPath() + dbType, FileMode.Open, FileAccess.Read);
            try
            {
                byte[] bytVer = new byte[fsReader.Length];
                fsReader.Read(bytVer, 0, Convert.ToInt32(fsReader.Length));
                desPwd.SetKey(keyPwd);
                byte[] outstr = desPwd.Decrypt(bytVer);
                strRet = Encoding.Unicode.GetString(outstr);
                fsReader.Close();
                return strRet;
            }
            catch
            {
                // Any read or decrypt failure also returns an empty string, so callers cannot tell
                // it apart from a missing file.
                fsReader.Close();
                return "";
            }
        }
    }
}
