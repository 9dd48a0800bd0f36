/*
 * Backs up, compacts and checks Access database files, reporting progress to PercentCompleting
 * subscribers as a value from 0 to 100. Backup is a plain file copy reported as 0 then 100.
 * Compact has JRO's JetEngine write a compacted copy to a .tmp file beside the original, copies
 * that over the original and deletes it, reporting 0, 50 and 100. Table and file checks go to a
 * new AccessData on each call. ID and Ver stay null until Init fills them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JRO;

namespace CalmeVik.GBMMS.Common
{
    /// <summary>
    /// Access数据库的备份、压缩、检查
    /// </summary>
    public class AccessDataBase
    {
        public delegate void PercentCompleteEventHandler(int value);
        /// <summary>
        /// 进度(0-100)
        /// </summary>
        public event PercentCompleteEventHandler PercentCompleting;

        public string DataPath { get; set; }
        public string Server { get; set; }
        public string Database { get; set; }
        public string User { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// 存档编号
        /// </summary>
        protected string ID;
        /// <summary>
        /// 版本
        /// </summary>
        protected string Ver;

        protected void Init()
        {
            ID = MakeFile.ArchivesID;
            Ver = DataBaseInfo.Version;
        }

        protected void OnPercentCompleting(int value)
        {
            // Raising the event with no subscriber would throw NullReferenceException, so progress
            // is dropped when nobody listens.
            if (PercentCompleting != null)
                PercentCompleting(value);
        }

        /// <summary>
        /// Passes the file path as format argument 0 and DataBaseInfo.Password as argument 1 of
        /// DataBaseInfo.ConnectionString, so both ends of a compaction use the same password.
        /// </summary>
        private static string Connect(string fileName)
        {
            return string.Format(DataBaseInfo.ConnectionString, fileName, DataBaseInfo.Password);
        }

        /// <summary>
        /// 当前数据库中是否存在指定数据表
        /// </summary>
        public bool IsExistTable(string tblName)
        {
            return new AccessData().IsExistTable(tblName, "");
        }

        /// <summary>
        /// 是否是有效的数据文件
        /// </summary>
        public bool IsEffective(string fileName)
        {
            // Any exception while opening the file counts as an invalid file rather than reaching
            // the caller.
            try
            {
                return new AccessData().IsEffective(fileName, "");
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 备份数据库
        /// </summary>
        public void Backup(string source, string target, Form owner)
        {
            OnPercentCompleting(0);
            string dir = Path.GetDirectoryName(target);
            // A bare file name gives an empty directory, which means the current one. The length
            // check keeps CreateDirectory from being called with an empty path.
            if (dir.Length > 0 && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            File.Copy(source, target, true);
            OnPercentCompleting(100);
        }

        /// <summary>
        /// 压缩数据库
        /// </summary>
        public void Compact(string fileName, Form owner)
        {
            OnPercentCompleting(0);
            string temp = fileName + ".tmp";
            // JetEngine.CompactDatabase fails when its target already exists, so a temp file left
            // from an earlier run is removed first.
            if (File.Exists(temp))
                File.Delete(temp);
            new JetEngine().CompactDatabase(Connect(fileName), Connect(temp));
            OnPercentCompleting(50);
            File.Copy(temp, fileName, true);
            File.Delete(temp);
            OnPercentCompleting(100);
        }
    }
}
