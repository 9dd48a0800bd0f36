/*
 * Persists seven static registration strings as a plain-text file of Name:value lines and reads
 * them back. Write emits one line per field in a fixed order. Read matches each line by name, so
 * line order does not matter, and missing or unknown names leave the fields unchanged.
 */
using System;

namespace CalmeVik.GBMMS.Common
{
	public sealed class RegisterInfo
	{
		#region 属性定义
		public static string User = "";
		public static string Drugstore = "";
		public static string Address = "";
		public static string MailCode = "";
		public static string Phone = "";
		public static string Code = "";
		public static string IdentityNo = "";
		#endregion 属性定义

		#region Write
		public static void Write(string fileName)
		{
			System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName);
			sw.WriteLine(string.Format("User:{0}", User));
			sw.WriteLine(string.Format("IdentityNo:{0}", IdentityNo));
			sw.WriteLine(string.Format("Drugstore:{0}", Drugstore));
			sw.WriteLine(string.Format("Address:{0}", Address));
			sw.WriteLine(string.Format("MailCode:{0}", MailCode));
			sw.WriteLine(string.Format("Phone:{0}", Phone));
			sw.WriteLine(string.Format("Code:{0}", Code));
			sw.Flush();
			sw.Close();
		}
		#endregion Write

		#region Read
		public static void Read(string fileName)
		{
			System.IO.StreamReader sr = new System.IO.StreamReader(fileName);
			string line = sr.ReadLine();
			while (line != null)
			{
				// A value that itself contains ':' splits into three or more parts and its line is
				// skipped; for example, "Address:Room 3:B" is ignored. An empty value such as
				// "Phone:" gives two parts and sets Phone to an empty string.
				string[] fields = line.Split(new char[] { ':' });
				if (fields.Length == 2)
				{
					switch (fields[0])
					{
						case "User": User = fields[1]; break;
						case "Drugstore": Drugstore = fields[1]; break;
						case "Address": Address = fields[1]; break;
						case "MailCode": MailCode = fields[1]; break;
						case "Phone": Phone = fields[1]; break;
						case "Code": Code = fields[1]; break;
						case "IdentityNo": IdentityNo = fields[1]; break;
						default: break;
					}
				}
				line = sr.ReadLine();
			}
			sr.Close();
		}
		#endregion Read
	}
}
