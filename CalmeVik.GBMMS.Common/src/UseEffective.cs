/*
 * Keeps LastLogin and Value in a file encrypted with a caller-supplied key, joined with '!' as
 * UTF-16. Read assigns both values only when decryption and the split yield exactly two parts.
 */
using System;

namespace CalmeVik.GBMMS.Common
{
	public sealed class UseEffective
	{

		#region 属性定义
		public static string LastLogin = "";
		public static string Value = "";

		private static DES desPwd = new DES();
		#endregion 属性定义

		#region Write
		public static void Write(string fileName, byte[] contByts)
		{
			string strcontent = string.Format("{0}!{1}", LastLogin, Value);
			System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			try
			{
				byte[] strByte = System.Text.Encoding.Unicode.GetBytes(strcontent);

				desPwd.SetKey(contByts);
				strByte = desPwd.Encrypt(strByte, 0, strByte.Length);

				fs.Write(strByte, 0, strByte.Length);
				fs.Flush();
				fs.Close();
			}
			catch
			{
				fs.Close();
			}
		}
		#endregion Write

		#region Read
		public static void Read(string fileName, byte[] contByts)
		{
			// The file opens before the try, so a missing file throws to the caller; later
			// failures are swallowed and the statics keep their earlier values.
			System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			try
			{
				byte[] strByte = new byte[fs.Length];
				fs.Read(strByte, 0, Convert.ToInt32(fs.Length));

				// desPwd is a static shared across calls, so every call re-keys it before use.
				desPwd.SetKey(contByts);
				byte[] sttByte = desPwd.Decrypt(strByte);
				string st = System.Text.Encoding.Unicode.GetString(sttByte);

				fs.Close();
				string[] fields = st.Split(new char[] { '!' });
				if (fields.Length == 2)
				{
					LastLogin = fields[0];
					Value = fields[1];
				}
				fs.Close();
			}
			catch
			{
				fs.Close();
			}
		}
		#endregion Read
	}
}
