/*
 * Saves ArchivesID, ValidDate and State to a file encrypted with a caller-supplied key, and loads
 * them back. Write joins the values with '!', encodes them as UTF-16 and encrypts them through
 * desPwd; Read decrypts with the same key and splits on '!'.
 */
using System;

namespace CalmeVik.GBMMS.Common
{
	public sealed class MakeFile
	{
		#region 属性定义

		public static string ArchivesID = "";
		/// <summary>
		/// Holds the date of type initialization as yyyy-MM-dd until Read replaces it.
		/// </summary>
		public static string ValidDate = DateTime.Now.ToString("yyyy-MM-dd");
		public static string State = "";

		private static DES desPwd = new DES();

		#endregion 属性定义
		
		#region Write
		public static void Write(string fileName, byte[] contBytes)
		{
			string strcontent = string.Format("{0}!{1}!{2}", ArchivesID, ValidDate, State);
			System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
			try
			{
				byte[] strByte = System.Text.Encoding.Unicode.GetBytes(strcontent);

				desPwd.SetKey(contBytes);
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
		public static void Read(string fileName, byte[] contBytes)
		{
			System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			try
			{
				byte[] strByte = new byte[fs.Length];
				fs.Read(strByte, 0, Convert.ToInt32(fs.Length));

				desPwd.SetKey(contBytes);
				byte[] sttByte = desPwd.Decrypt(strByte);

				string st = System.Text.Encoding.Unicode.GetString(sttByte);

				fs.Close();
				string[] fields = st.Split(new char[] { '!' });
				// If any value contained '!', the split yields more than three parts, so nothing
				// is assigned and the earlier values stay.
				if (fields.Length == 3)
				{
					ArchivesID = fields[0];
					ValidDate = fields[1];
					State = fields[2];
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
