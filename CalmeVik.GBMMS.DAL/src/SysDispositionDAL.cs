/*
 * Keeps named settings in the SysDisposition table, where each row carries an ID, a KeyCode, a
 * Name and a Value. Settings are inserted whole, read all together or by KeyCode, and afterwards
 * changed only in their Value, which is found by KeyCode. Each parameter array follows the
 * placeholder order of its statement, because OleDb binds by position.
 */
using System.Linq;

using System.Data.OleDb;
using System.Data;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
namespace CalmeVik.GBMMS.DAL
{
    public class SysDispositionDAL
    {
        /// <summary>
        /// Sql语句 - 插入
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO SysDisposition([ID],[KeyCode],[Name],[Value]) VALUES(@ID,@KeyCode,@Name,@Value)";
        /// <summary>
        /// Sql语句 - 修改
        /// </summary>
        private const string SQL_UPDATE_VALUE = "UPDATE  SysDisposition SET [Value]=@Value WHERE [KeyCode]=@KeyCode";
        /// <summary>
        /// Sql语句 -  查询全表
        /// </summary>
        private const string SQL_SELECT = "Select * from  SysDisposition ";
        /// <summary>
        /// Sql语句 -  查询指定code
        /// </summary>
        private const string SQL_SELECT_CODE = "Select * from  SysDisposition  WHERE KeyCode=@KeyCode";



        /// <summary>
        /// Returns all four parameters in the column order of SQL_INSERT; KeyCode and Name are
        /// declared 20 characters wide and Value 255.
        /// </summary>
        private OleDbParameter[] GetParamArr(SysDisposition sysDisp)
        {
            OleDbParameter idParam = new OleDbParameter("@ID", OleDbType.Integer); idParam.Value = sysDisp.ID;
            OleDbParameter keyCodeParam = new OleDbParameter("@KeyCode", OleDbType.VarChar, 20); keyCodeParam.Value = sysDisp.KeyCode;
             OleDbParameter nameParam = new OleDbParameter("@Name", OleDbType.VarChar, 20); nameParam.Value = sysDisp.Name;
             OleDbParameter valueParam = new OleDbParameter("@Value", OleDbType.VarChar, 255); valueParam.Value = sysDisp.Value;
             OleDbParameter[] sqlParam = { idParam, keyCodeParam, nameParam, valueParam };
            return sqlParam;
        }

        /// <summary>
        /// 修改参数值
        /// </summary>
        /// <param name="keyCode">关键分量</param>
        /// <param name="value">参数值</param>
        /// <returns></returns>
        public int Update(string keyCode,string value)
        {
            // The names here differ in case from the placeholders, but binding goes by position,
            // so the array still places Value first and KeyCode second, as SQL_UPDATE_VALUE needs.
            OleDbParameter keyCodeParam = new OleDbParameter("@keyCode", OleDbType.VarChar, 20); keyCodeParam.Value = keyCode;
            OleDbParameter valueParam = new OleDbParameter("@value", OleDbType.VarChar, 255); valueParam.Value = value;
            OleDbParameter[] sqlParam = { valueParam, keyCodeParam };
            // Every row with this KeyCode gets the new value; when no row has it, nothing changes
            // and no row is added.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_VALUE, sqlParam);
        }
        /// <summary>
        /// 插入新参数
        /// </summary>
        /// <param name="sysDisp">待插入新参数</param>
        /// <returns></returns>
        public int Insert(SysDisposition sysDisp)
        {
            // ID is written as given by the caller, not generated here.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(sysDisp));
        }
        /// <summary>
        /// 查询全部参数
        /// </summary>
        /// <returns></returns>
        public DataTable GetSysDisposition()
        {
            // Select * returns whatever columns the table has, in its own order.
            return SQLHelper.ExecuteDataTable(SQL_SELECT, null);
        }
        /// <summary>
        /// 查询具有关键分量的参数
        /// </summary>
        /// <param name="keyCode"></param>
        /// <returns></returns>
        public DataTable GetSysDisposition(string keyCode)
        {
            // The result can hold several rows if more than one setting shares the KeyCode, or
            // none if no setting has it.
            OleDbParameter param = new OleDbParameter("@KeyCode", OleDbType.VarChar, 20); param.Value = keyCode;
            OleDbParameter[] sqlParam = { param };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CODE, sqlParam);
        }
    }
}
