/*
 * Reads and writes the hospital pinyin drug dictionary table DictionaryMdcChs through SQLHelper,
 * with parameterized OLE DB commands built from fixed SQL text. Lookups add the unit and
 * production-area names from BaseInfo, so callers get codes and names together. Insert and Update
 * share one parameter builder, and rows are keyed by their numeric [No] column. The full-list
 * query also times itself, and the constructor and that query pass the stored duration setting to
 * SQLHelper.SetOpenDBTime.
 */
using System;
using System.Data.OleDb;
using System.Data;

using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL.Properties;

namespace CalmeVik.GBMMS.DAL
{
    //院内拼音字典
    public class DictionaryMdcChsDAL
    {
        #region 添加查找更新删除的Sql语句
        /// <summary>
        /// Each subquery matches BaseInfo rows with MdsType 'Z' and a fixed NodeType, and returns
        /// the name in the Unit or ProductionArea column; a code with no BaseInfo match gives a
        /// null name. Newest [No] comes first.
        /// </summary>
        private const string SQL_SELECT_ALL = "SELECT   [No],Name,ChsCode,UnitCode,(select Name from BaseInfo   WHERE MdsType='Z' AND NodeType='DW' and Code=UnitCode ) as Unit,Standards,ProductionAreaCode,(select Name from BaseInfo   WHERE MdsType='Z' AND NodeType='CD' and Code=ProductionAreaCode) as ProductionArea ,IsSysMdc FROM DictionaryMdcChs order by [No] desc";
        /// <summary>
        /// Same columns as SQL_SELECT_ALL, but only rows whose IsSysMdc is 0.
        /// </summary>
        private const string SQL_SELECT_NEW = "SELECT   [No],Name,ChsCode,UnitCode,(select Name from BaseInfo   WHERE MdsType='Z' AND NodeType='DW' and Code=UnitCode ) as Unit,Standards,ProductionAreaCode,(select Name from BaseInfo   WHERE MdsType='Z' AND NodeType='CD' and Code=ProductionAreaCode) as ProductionArea ,IsSysMdc FROM DictionaryMdcChs where IsSysMdc=0 order by [No] desc";
        /// <summary>
        /// Prefix search on ChsCode; ordering by len(Name) puts shorter names first, so "ab" sorts
        /// before "abc" and ties fall back to Name.
        /// </summary>
        private const string SQL_SELECT_CHS = "SELECT   [No],Name,ChsCode,UnitCode,(select Name from BaseInfo   WHERE MdsType='Z' AND NodeType='DW' and Code=UnitCode ) as Unit,Standards,ProductionAreaCode,(select Name from BaseInfo   WHERE MdsType='Z' AND NodeType='CD' and Code=ProductionAreaCode) as ProductionArea ,IsSysMdc FROM DictionaryMdcChs WHERE ChsCode like @ChsCode order by     len(Name),Name";
        /// <summary>
        /// A row counts as a duplicate only when all four columns match exactly.
        /// </summary>
        private const string SQL_SELECT_EXITS = "SELECT *  FROM DictionaryMdcChs WHERE Name =@Name and Standards =@Standards and ProductionAreaCode=@ProductionAreaCode and UnitCode=@UnitCode";
        private const string SQL_DELETE_ALL = "delete  from   DictionaryMdcChs ";
        /// <summary>
        /// [No] is written explicitly, so the caller must supply the key; GetDictionaryMdcChsMaxNo
        /// gives the current highest value.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO DictionaryMdcChs(Name,ChsCode,UnitCode,Standards,ProductionAreaCode,IsSysMdc,[No]) VALUES(@Name,@ChsCode,@UnitCode,@Standards,@ProductionAreaCode,@IsSysMdc,@No)";
        private const string SQL_EDIT = "UPDATE  DictionaryMdcChs SET Name=@Name,ChsCode=@ChsCode,UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,IsSysMdc=@IsSysMdc WHERE ([No]=@No)";
        private const string SQL_DELETE = "delete  from   DictionaryMdcChs  WHERE  ([No]={0})";
        /// <summary>
        /// On an empty table max([No]) is null, so iif returns 0 and the single MaxNo row is never
        /// null.
        /// </summary>
        private const string SQL_SELECT_MAX_NO = "SELECT  iif( IsNull( max([No])), 0,  max([No])) as MaxNo  FROM DictionaryMdcChs ";
        #endregion


        public DictionaryMdcChsDAL()
        {
            // Passes the duration last saved by GetDictionaryMdcChs to SQLHelper before any query
            // runs.
            SQLHelper.SetOpenDBTime(Settings.Default.DictionaryMdcChsTime);
        }
        public int Delete()
        {

            // No WHERE clause, so every dictionary row is removed; the return value is the
            // affected row count.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }

        /// <summary>
        /// OLE DB binds parameters by position, so this order (Name … IsSysMdc, then No) must match
        /// both SQL_INSERT's column list and SQL_EDIT's SET list followed by its WHERE [No].
        /// </summary>
        private OleDbParameter[] GetParamArr(DictionaryMdcChs dictionaryMdc)
        {
            OleDbParameter idsp = new OleDbParameter("@No", OleDbType.Integer);
            idsp.Value = dictionaryMdc.No;
            OleDbParameter nsp = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            nsp.Value = dictionaryMdc.Name;
            OleDbParameter ccsp = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            ccsp.Value = dictionaryMdc.ChsCode;
            OleDbParameter ucsp = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            ucsp.Value = dictionaryMdc.UnitCode;
            OleDbParameter ssp = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            ssp.Value = dictionaryMdc.Standards;
            OleDbParameter pacsp = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 8);
            pacsp.Value = dictionaryMdc.ProductionAreaCode;
            OleDbParameter issp = new OleDbParameter("@IsSysMdc", OleDbType.Boolean);
            issp.Value = dictionaryMdc.IsSysMdc;
            OleDbParameter[] op = { nsp, ccsp, ucsp, ssp, pacsp, issp, idsp, };
            return op;

        }

        /// <summary>
        /// Array order Name, Standards, ProductionAreaCode, UnitCode follows the placeholder order
        /// in SQL_SELECT_EXITS; an empty table means no duplicate.
        /// </summary>
        public DataTable IsExistDictionaryMdcChs(string name, string standards, string productionAreaCode, string unitCode)
        {
            OleDbParameter nsp = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            nsp.Value = name;
            OleDbParameter ucsp = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            ucsp.Value = unitCode;
            OleDbParameter ssp = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            ssp.Value = standards;
            OleDbParameter pcsp = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 8);
            pcsp.Value = productionAreaCode;
            OleDbParameter[] op = { nsp, ssp, pcsp, ucsp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_EXITS, op);
        }

        /// <summary>
        /// 检索院内拼音字典
        /// </summary>

        public DataTable GetNewDictionaryMdcChs()
        {

            return SQLHelper.ExecuteDataTable(SQL_SELECT_NEW, null);
        }

        /// <summary>
        /// 检索院内拼音字典
        /// </summary>
        public DataTable GetDictionaryMdcChs()
        {
            // Times the full query in whole seconds; Convert.ToInt32 rounds, so 2.4 s gives 2 and
            // 2.6 s gives 3.
            SQLHelper.SetOpenDBTime(Settings.Default.DictionaryMdcChsTime);
            DateTime sd = System.DateTime.Now;
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, null);
            TimeSpan ts = System.DateTime.Now - sd;
            int sec = Convert.ToInt32(ts.TotalSeconds);
            // The setting is replaced only when it falls outside [sec, sec+1]: with sec 5, a
            // stored 3 or 7 becomes 5, while 5 or 6 are kept.
            if (Settings.Default.DictionaryMdcChsTime < sec | Settings.Default.DictionaryMdcChsTime > sec + 1)
            {
                Settings.Default.DictionaryMdcChsTime = sec;
                Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Settings.Default.DictionaryMdcChsTime);

            }
            return dt;

        }
        /// <summary>
        /// 检索Max院内拼音字典
        /// </summary>

        public DataTable GetDictionaryMdcChsMaxNo()
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAX_NO, null);
        }

        public int Update(DictionaryMdcChs dictionaryMdc)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(dictionaryMdc));
        }

        public int Insert(DictionaryMdcChs dictionaryMdc)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(dictionaryMdc));
        }

        public int Delete(int id)
        {
            // id is an int, so the formatted text is always a plain number such as ([No]=42).
            return SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, id), null);
        }


        public DataTable GetGetDictionaryMdcChsByChsCode(string chsCode)
        {
            OleDbParameter csp = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // A trailing % makes this a prefix match; a null or empty code becomes "%" and matches
            // every row with a non-null ChsCode.
            csp.Value = (chsCode ?? string.Empty) + "%";
            OleDbParameter[] op = { csp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHS, op);
        }
    }
}
