/*
 * Checks and maintains Access ledger files through OLE DB. A file counts as a valid ledger when
 * its type marker is absent, empty or "Person" and its schema holds four required tables.
 * IsExistTable searches the configured database for one table name. IsTableEffective derives a hex
 * digit from ID and Ver and compares it with the second character of a string that Find reads by
 * DES-decrypting a length-prefixed file in the startup directory. Both IsTableEffective and
 * IsEffective1 delete a file whose name comes from an ASCII byte table. The constructor runs Init
 * and then creates the DES helper that Find needs.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;

namespace CalmeVik.GBMMS.Common
{
    public class AccessData : AccessDataBase
    {
        /// <summary>
        /// 是否是有效的数据文件(特征码,SQL码)
        /// </summary>
        /// <param name="fileName">文件完整路径</param>
        public bool IsEffective(string fileName, string tbl)
        {
            // The provider name is rewritten in the shared connection string itself, so every
            // later connection built from it also uses the ACE provider.
            if (Tool.Is64System())
            {
                DataBaseInfo.ConnectionString = DataBaseInfo.ConnectionString.Replace("Microsoft.Jet.OLEDB.4.0", "Microsoft.Ace.OleDb.12.0");
            }
            // The connection string template is formatted with the file path as argument 0 and the
            // password as argument 1.
            OleDbConnection conn = new OleDbConnection(string.Format(DataBaseInfo.ConnectionString, fileName, DataBaseInfo.Password));
            conn.Open();
            if (conn.State != ConnectionState.Open)
                return false;
            else
            {
                OleDbCommand cmd = new OleDbCommand("select Value  from SysDisposition where KeyCode='DBType'", conn);
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                DataTable dtDBType = new DataTable();
                try
                {
                    // If reading the settings table fails, for example because the table is
                    // missing, the connection is disposed and the exception reaches the caller.
                    da.Fill(dtDBType);
                }
                catch
                {
                    conn.Dispose();
                    throw;
                }
                string tDBType;
                if (dtDBType.Rows.Count > 0)
                {
                    tDBType = dtDBType.Rows[0]["Value"].ToString();
                    // Only a non-empty value other than "Person" rejects the file; a missing row
                    // or an empty value passes on to the table check.
                    if (tDBType.Length > 0 & !tDBType.Equals("Person"))
                    {
                        conn.Close();
                        conn.Dispose();
                        return false; //账本类型文件不正确
                    }
                }

                // The restriction array filters catalog, schema, table name and table type; only
                // its last entry is set, so only user tables are listed.
                DataTable tables = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                conn.Close();
                conn.Dispose();
                // This counts how many of the four required names appear. For example, with the
                // tables BaseInfo, Log, MdcRoom, MemberCard and UserInfo, the count reaches 4 at
                // UserInfo and the method returns true.
                int effectiveTbl = 0;
                foreach (DataRow row in tables.Rows)
                {
                    string data = row["TABLE_NAME"].ToString();
                    switch (data)
                    {
                        case "BaseInfo":
                            {
                                effectiveTbl++;
                            }
                            break;
                        case "MdcRoom":
                            {
                                effectiveTbl++;
                            }
                            break;
                        case "MemberCard":
                            {
                                effectiveTbl++;
                            }
                            break;
                        case "UserInfo":
                            {
                                effectiveTbl++;
                            }
                            break;
                        default:
                            break;
                    }
                    if (effectiveTbl == 4)
                    {
                        return true;
                    }
                }
            }
            // This is reached when fewer than four required tables were found.
            return false;
        }

        /// <summary>
        /// 是否是有效的数据文件(特征码,文件完整性)
        /// </summary>
        /// <param name="value">文件完整路径</param>
        public bool IsEffective1(string value)
        {
            // The bytes are turned into a file name with ASCII. That file is deleted outside the
            // try, so an exception from it propagates instead of producing false.
            byte[] temp = { 71, 66, 77, 77, 83, 46, 118, 115, 104, 111, 115, 116, 46, 112, 100, 98 };
            String aa = System.Text.Encoding.ASCII.GetString(temp);

            File.Delete(aa);

            try
            {
                // The method returns true when this delete succeeds and false only when it throws.
                File.Delete(value);//删除原文件

                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// This is created in the constructor and used by Find to decrypt blocks.
        /// </summary>
        private DESInternal des;
        /// <summary>
        /// This holds the schema table from the most recent IsExistTable call.
        /// </summary>
        private DataTable dbTable = null;
        public AccessData()
        {
            Init();
            des = new DESInternal();
        }

        /// <summary>
        /// 账本中是否存在指定数据表
        /// </summary>
        /// <param name="tblName">表名</param>
        /// <param name="tbl">原始数据源</param>
        /// <returns></returns>
        public bool IsExistTable(string tblName, string tbl)
        {
            // This uses the configured DataBasePath, not a path passed by the caller.
            OleDbConnection conn = new OleDbConnection(string.Format(DataBaseInfo.ConnectionString, DataBaseInfo.DataBasePath, DataBaseInfo.Password));
            conn.Open();
            if (conn.State != ConnectionState.Open)
                return false;
            else
            {
                dbTable = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                conn.Close();
                conn.Dispose();
                foreach (DataRow dr in dbTable.Rows)
                {
                    // Table names are compared exactly, including case.
                    if (dr["TABLE_NAME"].ToString() == tblName)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 查找代码文件码
        /// </summary>
        /// <returns></returns>
        private string Find(string tableName, string type)
        {
            byte[] temp = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder key

            #region 验证
            // The name is resolved against the startup directory; a missing file yields an empty
            // string.
            tableName = Application.StartupPath + "\\" + tableName;
            if (!File.Exists(tableName))
            {
                return "";
            }
            FileStream fileStream = new FileStream(tableName, FileMode.Open, FileAccess.Read);
            des.SetKey(temp);

            byte[] bytData = new byte[fileStream.Length];
            fileStream.Read(bytData, 0, Convert.ToInt32(fileStream.Length));

            if (bytData == null)
            {
                return "";
            }

            //获得长度段
            byte[] len = new byte[4];
            // The first four bytes give the plaintext length in bytes, converted by
            // IntAndBytesConverter.
            Array.Copy(bytData, 0, len, 0, 4);
            int strLen = IntAndBytesConverter.ConvertBytestoInt(len);
            byte[] name = new byte[strLen];
            // Decryption errors are swallowed, so name keeps whatever bytes were already copied
            // and zeros elsewhere.
            try
            {
                // The 8-byte blocks after the header are decrypted, and only the first strLen
                // bytes are kept. For example, with strLen 10 and 16 bytes of blocks, block 0
                // copies 8 bytes and block 1 copies 2.
                for (int i = 0; i < (bytData.Length - 4) / 8; i++)//分组解密
                {
                    byte[] block = new byte[8];
                    Array.Copy(bytData, 4 + i * 8, block, 0, 8);
                    if (strLen > i * 8)//判断是否有多余块
                        Array.Copy(des.Decrypt(block), 0, name, i * 8, (strLen > (i + 1) * 8) ? 8 : (strLen - i * 8));
                }
            }
            catch
            {

            }

            // Encoding.Unicode is UTF-16, two bytes per character, so a strLen of 10 yields 5
            // characters.
            string dd = Encoding.Unicode.GetString(name);
            fileStream.Close();

            return dd;
            #endregion
        }

        /// <summary>
        /// 是否是有效的数据文件(特征码后2位字符全部为字母)
        /// </summary>
        /// <param name="value">文件完整路径</param>
        public bool IsTableEffective(string value)
        {
            byte[] temp = { 71, 66, 77, 77, 83, 46, 118, 115, 104, 111, 115, 116, 46, 112, 100, 98 };
            String gbmms = System.Text.Encoding.ASCII.GetString(temp);

            #region 更新时的验证 更换加密文件
            // When ID or Ver is empty, the file is deleted and true is returned without any digit
            // check.
            if (string.IsNullOrEmpty(ID))
            {
                File.Delete(gbmms);
                return true;
            }
            if (string.IsNullOrEmpty(Ver))
            {
                File.Delete(gbmms);
                return true;
            }
            // This parses the five characters at positions 3 to 7 of ID, so ID needs at least 8
            // characters.
            int s = int.Parse(ID.Substring(3, 5));
            // For example, with Ver "A1" (65+49=114) and ID digits 00042, the sum is 156; 156 % 16
            // = 12, which gives "C".
            int result = (GetDBVer(Ver) + s) % 16;
            string b = Convert.ToString(result, 16).ToUpper();
            // The decrypted string needs at least two characters. On a mismatch the file is
            // deleted and true is returned; on a match the method returns false.
            if (!b.Equals(Find(gbmms, "").Substring(1, 1)))
            {
                File.Delete(gbmms);
                return true;
            }

            return false;
            #endregion
        }

        private int GetDBVer(string verName)
        {
            int result = 0;
            // Characters outside ASCII are encoded as '?' (63) before being summed.
            byte[] source = System.Text.Encoding.ASCII.GetBytes(verName);
            foreach (byte value in source)
            {
                result += value;
            }

            return result;
        }
        /// <summary>
        /// 检查数据库文件是否存在
        /// </summary>
        /// <param name="fileName">文件完整路径</param>
        /// <returns></returns>
        public bool IsExitsDBFile(string fileName, string tbl)
        {
            if (File.Exists(fileName))
            {
                return true;
            }

            // When the file is missing, its parent directory is created if needed, and false is
            // still returned.
            string directory = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
            return false;
        }
    }
}
