/*
 * Reads and writes BaseInfo rows, each keyed by MdsType, NodeType and Code and carrying a Name and
 * a ChsCode search key. The rows hold groups such as settlement methods (JS), purchase-price
 * methods (JG) and categories (FL). Every method builds OleDb parameters and passes a SQL constant
 * to SQLHelper, which returns a DataTable or an affected-row count. OleDb binds parameters by
 * position, so each array lists them in the order their placeholders appear in the SQL. The list
 * reads first pass the saved BaseInfoTime setting to SQLHelper.SetOpenDBTime, and
 * GetBaseInfos(char, string) also times its query and saves a new value when the old one no longer
 * fits.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;

namespace CalmeVik.GBMMS.DAL
{
	/// <summary>
	/// 基础信息表。以及进价方式，结算方式，分类表等。
	/// </summary>
    public class BaseInfoDal
    {
        #region SQL语句

        /// <summary>
        /// Returns every row of one MdsType/NodeType group, in text order of Code.
        /// </summary>
        private const string SQL_SELECT_ALL = "SELECT  * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType order by Code";

        /// <summary>
        /// Cint makes the sort numeric, so Code '10' ranks above '9', where text order would put
        /// '9' first; the top row holds the group's highest code.
        /// </summary>
        private const string SQL_SELECT_LAST_ITEM = "SELECT TOP 1 Code FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType ORDER BY  Cint(Code ) DESC";

        /// <summary>
        /// The column list fixes the order in which Insert must supply its parameters.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES(@MdsType,@NodeType,@Code,@Name,@ChsCode)";

        /// <summary>
        /// The Name and ChsCode placeholders come before the three key placeholders, which is why
        /// Update lists its parameters in that order; a row is identified by MdsType, NodeType and
        /// Code together.
        /// </summary>
        private const string SQL_EDIT = "UPDATE  BaseInfo SET Name=@Name,ChsCode=@ChsCode WHERE (MdsType=@MdsType AND NodeType= @NodeType AND Code= @Code)";

        private const string SQL_DELETE = "delete  from  BaseInfo  WHERE (MdsType=@MdsType AND NodeType= @NodeType AND Code= @Code)";

        private const string SQL_SELECT_NAME = "SELECT * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType AND Name=@name";

        /// <summary>
        /// ChsCode is matched with LIKE, and the results sort by Name rather than Code.
        /// </summary>
        private const string SQL_SELECT_CHSCODE = "SELECT * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType AND ChsCode like @chsCode order by Name";

        /// <summary>
        /// 查询进价方式
        /// </summary>
        private const string SQL_SELECT_JG = "SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='JG' and Name<>'零售价'  and Name<>'批发价'";
       
        /// <summary>
        /// 查询结算方式
        /// </summary>
        private const string SQL_SELECT_JS = "SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='JS' and Name<>'现金' and Name<>'会员卡'";
        
        /// <summary>
        /// 查询药品分类（暂时没有用）
        /// </summary>
        private const string SQL_SELECT_FL = "SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='FL' and Code<>'000000'";
    
        /// <summary>
        /// There is no WHERE clause, so this removes the rows of every MdsType and NodeType.
        /// </summary>
        private const string SQL_DELETE_ALL = "delete  from  BaseInfo";

        /// <summary>
        /// Seeds two JS rows for MdsType 'C' and an FL row with Code '000000' for each of MdsType
        /// 'X' and 'Z'; these are the names and the code that SQL_SELECT_JS and SQL_SELECT_FL
        /// filter out.
        /// </summary>
        private const string SQL_INIT = @"INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JS','000001','现金','XJ')
                                        INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JS','000002','会员卡','HYK')                                       
                                        INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('X','FL','000000','未分类','WFL')
                                        INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('Z','FL','000000','未分类','WFL')";
        #endregion
        /// <summary>
        /// 通过汉语拼音查询
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetBaseInfos(char mdsType, string nodeType, string chsCode)
        {
            // Only the empty string returns early, with a DataTable that has no columns or rows. A
            // null chsCode continues and becomes the pattern '%%', which matches every row of the
            // group whose ChsCode is not null.
            if (chsCode == "")
                return new DataTable();

            OleDbParameter oParaMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            oParaMdsType.Value = mdsType;

            OleDbParameter oParaNodeType = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            oParaNodeType.Value = nodeType;

            //模糊查询 关联拼音
            OleDbParameter oParaChsCode = new OleDbParameter("@chsCode", OleDbType.VarChar);
            // Wrapping both sides makes a contains-match: input 'ZY' finds ChsCode 'XZYK' as well
            // as 'ZY'.
            oParaChsCode.Value = "%" + chsCode + "%";

            // The order follows the placeholders in SQL_SELECT_CHSCODE.
            OleDbParameter[] arrParams = { oParaMdsType, oParaNodeType, oParaChsCode };


            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHSCODE, arrParams);
        }


        //performance record
        /// <summary>
        /// 获取基础信息表记录
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public DataTable GetBaseInfos(char mdsType, string nodeType)
        {
            // Applies the last saved timing before the query runs.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.BaseInfoTime);

            OleDbParameter oParaMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            oParaMdsType.Value = mdsType;

            OleDbParameter oParaNodeType = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            oParaNodeType.Value = nodeType;

            OleDbParameter[] arrParams = { oParaMdsType, oParaNodeType };

            DateTime startTime = DateTime.Now;//当前时间     
            DataTable dtThis = SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, arrParams);
            TimeSpan useTime = DateTime.Now - startTime;  //使用时间

            // Convert.ToInt32 rounds the elapsed seconds to the nearest whole number, with halves
            // going to even: 1.4 s gives 1 and 2.5 s gives 2.
            int iThisTime = Convert.ToInt32(useTime.TotalSeconds);
            // The saved value is replaced when the query took longer than it, or when it exceeds
            // the measured time by more than one second. Example: saved 3 and measured 1 gives 3 >
            // 2, so 1 is saved; saved 2 and measured 1 keeps 2; saved 1 and measured 3 saves 3.
            // The single | evaluates both sides but gives the same result as ||.
            if (Properties.Settings.Default.BaseInfoTime < iThisTime |
                Properties.Settings.Default.BaseInfoTime > iThisTime + 1)
            {
                Properties.Settings.Default.BaseInfoTime =//时间赋值
                        Convert.ToInt32(iThisTime);
                // Persists the new value in the settings store so that later instances read it.
                Properties.Settings.Default.Save();

                //赋给连接值
                SQLHelper.SetOpenDBTime(
                   Properties.Settings.Default.BaseInfoTime);
            }


            return dtThis;
        }

        /// <summary>
        /// 查询进价方式
        /// </summary>
        /// <param name="mdsType"></param>
        /// <returns></returns>
        public DataTable GetBaseInfoJG(char mdsType)
        {
            //performance record
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.BaseInfoTime);

            // Only MdsType is bound; NodeType 'JG' and the two excluded names are fixed in
            // SQL_SELECT_JG, and DISTINCT drops duplicate rows.
            OleDbParameter oParaMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            oParaMdsType.Value = mdsType;
            OleDbParameter[] arrParams = { oParaMdsType };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_JG, arrParams);
        }

        /// <summary>
        /// 查询结算方式
        /// </summary>
        /// <param name="mdsType"></param>
        /// <returns></returns>
        public DataTable GetBaseInfoJS(char mdsType)
        {
            //performance record
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.BaseInfoTime);

            // The fixed NodeType 'JS' and the excluded names match the two rows Init seeds for
            // MdsType 'C'.
            OleDbParameter oParaMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            oParaMdsType.Value = mdsType;
            OleDbParameter[] arrParams = { oParaMdsType };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_JS, arrParams);
        }

        /// <summary>
        /// 查询药品分类（暂时没有用）
        /// </summary>
        /// <param name="mdsType"></param>
        /// <returns></returns>
        public DataTable GetBaseInfoFL(char mdsType)
        {
            //performance record
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.BaseInfoTime);

            // The excluded Code '000000' is the one Init gives the FL rows for MdsType 'X' and
            // 'Z'.
            OleDbParameter oParaMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            oParaMdsType.Value = mdsType;
            OleDbParameter[] arrParams = { oParaMdsType };
            //屏蔽掉在药品字典分类中加载未分类这个数据(未分类的代码为：‘000000’)
            return SQLHelper.ExecuteDataTable(SQL_SELECT_FL, arrParams);
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="baseInfo"></param>
        /// <returns></returns>
        public int Insert(Model.BaseInfo baseInfo)
        {
            // Parameter sizes cap NodeType at 2, Code at 8, Name at 60 and ChsCode at 30
            // characters.
            OleDbParameter oParaMdsType = new OleDbParameter("@MdsType", OleDbType.Char);
            oParaMdsType.Value = baseInfo.MdsType;

            OleDbParameter oParaNodeType = new OleDbParameter("@NodeType", OleDbType.VarChar, 2);
            oParaNodeType.Value = baseInfo.NodeType;

            OleDbParameter oParaCode = new OleDbParameter("@Code", OleDbType.VarChar, 8);
            oParaCode.Value = baseInfo.Code;

            OleDbParameter oParaName = new OleDbParameter("@Name", OleDbType.VarChar, 60);
            oParaName.Value = baseInfo.Name;

            OleDbParameter oParaChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 30);
            oParaChsCode.Value = baseInfo.ChsCode;


            // The order matches the column list of SQL_INSERT.
            OleDbParameter[] arrParams = { oParaMdsType, oParaNodeType, oParaCode, oParaName, oParaChsCode };

            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, arrParams);
        }

        /// <summary>
        /// 系统初始化时插入
        /// </summary>
        /// <returns></returns>
        public int Init()
        {
            // Takes no parameters, because every seeded value is fixed in SQL_INIT.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INIT);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="baseInfo"></param>
        /// <returns></returns>
        public int Update(Model.BaseInfo baseInfo)
        {
            OleDbParameter oParaMdsType = new OleDbParameter("@MdsType", OleDbType.Char);
            oParaMdsType.Value = baseInfo.MdsType;

            OleDbParameter oParaNodeType = new OleDbParameter("@NodeType", OleDbType.VarChar, 2);
            oParaNodeType.Value = baseInfo.NodeType;

            OleDbParameter oParaCode = new OleDbParameter("@Code", OleDbType.VarChar, 8);
            oParaCode.Value = baseInfo.Code;

            OleDbParameter oParaName = new OleDbParameter("@Name", OleDbType.VarChar, 60);
            oParaName.Value = baseInfo.Name;

            OleDbParameter oParaChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 30);
            oParaChsCode.Value = baseInfo.ChsCode;


            // Name and ChsCode go first to match the SET clause, followed by the key fields for
            // the WHERE clause. Listing the keys first would bind key values to the Name and
            // ChsCode placeholders.
            OleDbParameter[] arrParams = { oParaName, oParaChsCode, oParaMdsType, oParaNodeType, oParaCode };

            // Only Name and ChsCode change; a key with no matching row gives a count of 0.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, arrParams);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="baseInfo"></param>
        /// <returns></returns>
        public int Delete(Model.BaseInfo baseInfo)
        {
            OleDbParameter oParaMdsType = new OleDbParameter("@MdsType", OleDbType.Char);
            oParaMdsType.Value = baseInfo.MdsType;

            OleDbParameter oParaNodeType = new OleDbParameter("@NodeType", OleDbType.VarChar, 2);
            oParaNodeType.Value = baseInfo.NodeType;

            OleDbParameter oParaCode = new OleDbParameter("@Code", OleDbType.VarChar, 8);
            oParaCode.Value = baseInfo.Code;


            // Deletes the rows that match all three key fields; the count is 0 when none match.
            OleDbParameter[] arrParams = { oParaMdsType, oParaNodeType, oParaCode };

            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, arrParams);
        }

        /// <summary>
        /// 删除全部
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL);
        }

        /// <summary>
        /// 获取BaseInfo表中的最后一条记录
        /// </summary>
        /// <param name="mdsType"></param>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public DataTable GetLastCode(char mdsType, string nodeType)
        {
            OleDbParameter oParaMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            oParaMdsType.Value = mdsType;

            OleDbParameter oParaNodeType = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            oParaNodeType.Value = nodeType;

            OleDbParameter[] arrParams = { oParaMdsType, oParaNodeType };

            // The result holds only the Code column of the highest-ranked row, and has no rows
            // when the group is empty, so Rows.Count needs checking before a value is read.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_LAST_ITEM, arrParams);
        }

        /// <summary>
        /// 同节点名称只能有一个
        /// </summary>
        /// <returns></returns>
        public bool IsExistName(char mdsType, string nodeType, string name)
        {
            OleDbParameter oParaMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            oParaMdsType.Value = mdsType;

            OleDbParameter oParaNodeType = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            oParaNodeType.Value = nodeType;

            OleDbParameter oParaName = new OleDbParameter("@name", OleDbType.VarChar, 60);
            oParaName.Value = name;

            OleDbParameter[] arrParams = { oParaMdsType, oParaNodeType, oParaName };

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_NAME, arrParams);

            // True when any row in the same group already has exactly this Name.
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Runs the same name query as IsExistName but returns the matching rows instead of a flag;
        /// the table is empty when no row has that name.
        /// </summary>
        public DataTable GetBaseInfo(char mdsType, string nodeType, string name)
        {
            OleDbParameter oParaMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            oParaMdsType.Value = mdsType;

            OleDbParameter oParaNodeType = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            oParaNodeType.Value = nodeType;

            OleDbParameter oParaName = new OleDbParameter("@name", OleDbType.VarChar, 60);
            oParaName.Value = name;

            OleDbParameter[] arrParams = { oParaMdsType, oParaNodeType, oParaName };

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_NAME, arrParams);

            return dt; 
        }
    }
}
