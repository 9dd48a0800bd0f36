/*
 * Stores the medical-insurance variety upload plan in the InterPlan table and reads it back
 * through SQLHelper with parameterized OLE DB commands. Every SELECT returns the same columns:
 * stored codes plus the type, unit, producer, supplier and dosage-form names looked up from
 * BaseInfo. Rows have no single key; each is found by its BarCode and Name pair, which the delete,
 * existence check and both updates rely on. One builder, GetParameterArr, supplies values for
 * insert and update, and its order must follow the SQL placeholder order. The unfiltered list
 * query times itself and stores the duration in settings.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;

using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL.Properties;

namespace CalmeVik.GBMMS.DAL
{
    //医保品种上传计划
    public class InterPlanDAL
    {
        #region 添加查找更新删除的Sql语句

        /// <summary>
        /// Five correlated subqueries match BaseInfo rows with MdsType 'X' and a fixed NodeType,
        /// and return the names as Type, Unit, ProductionFactory, SupplyFactory and DrugForm; a
        /// code with no match gives a null name. Rows are grouped by TypeCode.
        /// </summary>
        private const string SQL_SELECT_ALL = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InterPlan.TypeCode)) as Type,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InterPlan.UnitCode)) as Unit,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InterPlan.ProductionFactoryCode)) as ProductionFactory,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InterPlan.SupplyFactoryCode)) as SupplyFactory,\r\n" +
                                                        "InDate ,Worker,\r\n" +
                                                         "(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,\r\n" +
                                                        "BarCode,TypeCode ,ChsCode,Price,Count,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode\r\n" +
                                                        "FROM InterPlan order by TypeCode";
        /// <summary>
        /// Same columns as SQL_SELECT_ALL, limited to one supplier code.
        /// </summary>
        private const string SQL_SELECT_ALL_SF = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InterPlan.TypeCode)) as Type,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InterPlan.UnitCode)) as Unit,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InterPlan.ProductionFactoryCode)) as ProductionFactory,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InterPlan.SupplyFactoryCode)) as SupplyFactory,\r\n" +
                                                        "InDate,Worker,\r\n" +
                                                         "(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,\r\n" +
                                                        "BarCode,TypeCode ,ChsCode,Price,Count,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode\r\n" +
                                                        "FROM InterPlan where SupplyFactoryCode=@SupplyFactoryCode order by TypeCode";
        /// <summary>
        /// Rows with no supplier: both an empty string and NULL are treated as missing, since an
        /// equality test alone would skip NULL.
        /// </summary>
        private const string SQL_SELECT_ALL_SF_NULL = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InterPlan.TypeCode)) as Type,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InterPlan.UnitCode)) as Unit,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InterPlan.ProductionFactoryCode)) as ProductionFactory,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InterPlan.SupplyFactoryCode)) as SupplyFactory,\r\n" +
                                                        "InDate ,Worker,\r\n" +
                                                         "(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,\r\n" +
                                                        "BarCode,TypeCode ,ChsCode,Price,Count,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode\r\n" +
                                                        "FROM InterPlan where SupplyFactoryCode='' or SupplyFactoryCode is null  order by TypeCode";
        /// <summary>
        /// Filters by type only; the columns are the same as SQL_SELECT_ALL in a different order,
        /// and the rows come back unsorted.
        /// </summary>
        private const string SQL_SELECT_ITEM = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InterPlan.TypeCode)) as Type,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InterPlan.UnitCode)) as Unit,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InterPlan.ProductionFactoryCode)) as ProductionFactory,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InterPlan.SupplyFactoryCode)) as SupplyFactory,\r\n" +
                                                         "(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                        \r\n" +
                                                        "InDate,Worker,\r\n" +
                                                        "BarCode,TypeCode ,ChsCode,Price,Count,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode\r\n" +
                                                     "FROM InterPlan WHERE TypeCode=@TypeCode";
        /// <summary>
        /// Type and supplier together; the parameters must be given in this order, TypeCode first.
        /// </summary>
        private const string SQL_SELECT_ITEM_SF = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InterPlan.TypeCode)) as Type,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InterPlan.UnitCode)) as Unit,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InterPlan.ProductionFactoryCode)) as ProductionFactory,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InterPlan.SupplyFactoryCode)) as SupplyFactory,\r\n" +
                                                         "(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                        \r\n" +
                                                        "InDate ,Worker,\r\n" +
                                                        "BarCode,TypeCode ,ChsCode,Price,Count,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode\r\n" +
                                                     "FROM InterPlan WHERE TypeCode=@TypeCode and SupplyFactoryCode=@SupplyFactoryCode";
        /// <summary>
        /// Within one type, rows with an empty or NULL supplier, as in SQL_SELECT_ALL_SF_NULL.
        /// </summary>
        private const string SQL_SELECT_ITEM_SF_NULL = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InterPlan.TypeCode)) as Type,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InterPlan.UnitCode)) as Unit,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InterPlan.ProductionFactoryCode)) as ProductionFactory,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InterPlan.SupplyFactoryCode)) as SupplyFactory,\r\n" +
                                                         "(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                        \r\n" +
                                                        "InDate,Worker,\r\n" +
                                                        "BarCode,TypeCode ,ChsCode,Price,Count,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode\r\n" +
                                                     "FROM InterPlan WHERE TypeCode=@TypeCode and (SupplyFactoryCode='' or SupplyFactoryCode is null )";
        const string SQL_EDIT_EXIST = "UPDATE  InterPlan SET TypeCode=@TypeCode ,ChsCode=@ChsCode,Price=@Price,[Count]=@Count,\r\n" +
                                               "UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,SupplyFactoryCode=@SupplyFactoryCode,InDate=@InDate,DrugFormCode=@DrugFormCode,Worker=@Worker ,\r\n" +
                                               "BarCode=@BarCode , Name=@Name\r\n" +
                                              "WHERE (BarCode=@OldBarCode AND Name=@OldName)";
        /// <summary>
        /// BarCode and Name act only as the key here, so this form cannot rename a row; use
        /// SQL_EDIT_EXIST for that.
        /// </summary>
        private const string SQL_EDIT = "UPDATE  InterPlan SET TypeCode=@TypeCode ,ChsCode=@ChsCode,Price=@Price,[Count]=@Count,\r\n" +
                                               "UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,SupplyFactoryCode=@SupplyFactoryCode,InDate=@InDate,DrugFormCode=@DrugFormCode,Worker=@Worker\r\n" +
                                              "WHERE (BarCode=@BarCode AND Name=@Name)";

        /// <summary>
        /// Column order here is the exact order GetParameterArr produces.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO InterPlan(TypeCode ,ChsCode,Price,[Count],UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,InDate,DrugFormCode,Worker,BarCode,Name) " +
                                                                "VALUES(@TypeCode ,@ChsCode,@Price,@Count,@UnitCode,@LicenseTitle,@Standards,@ProductionFactoryCode,@SupplyFactoryCode,@InDate,@DrugFormCode,@Worker,@BarCode,@Name)";

        private const string SQL_DELETE_CODE = "delete  from   InterPlan  WHERE (BarCode=@BarCode AND Name=@Name)";

        /// <summary>
        /// No WHERE clause: clears the whole plan.
        /// </summary>
        private const string SQL_DELETE = "delete  from   InterPlan";

        /// <summary>
        /// Used only to test whether a BarCode and Name pair already exists.
        /// </summary>
        private const string SQL_SELECT_NAME = "SELECT * FROM InterPlan  WHERE (BarCode=@BarCode AND Name=@Name)";

        /// <summary>
        /// Prefix match on ChsCode with shorter names first, as in the dictionary search.
        /// </summary>
        private const string SQL_SELECT_CHSCODE = "SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InterPlan.TypeCode)) as Type,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InterPlan.UnitCode)) as Unit,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InterPlan.ProductionFactoryCode)) as ProductionFactory,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InterPlan.SupplyFactoryCode)) as SupplyFactory,\r\n" +
                                                        "InDate,Worker,\r\n" +
                                                        "(select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,\r\n" +
                                                    "BarCode,TypeCode ,ChsCode,Price,Count,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode\r\n" +
                                                    "FROM InterPlan  WHERE (ChsCode like @ChsCode) order by     len(Name),Name";
        #endregion

        /// <summary>
        /// 更新数据
        /// </summary>
        public int Update(InterPlan interPlan, string barCode, string name)
        {
            // The 14 values from GetParameterArr fill the SET list, ending with the new BarCode
            // and Name; the two old key values are appended after them to match the WHERE clause.
            List<OleDbParameter> op = new List<OleDbParameter>(GetParameterArr(interPlan));
            OleDbParameter obsp = new OleDbParameter("@OldBarCode", OleDbType.VarChar);
            // A null old key becomes an empty string, so it matches only rows stored with '' and
            // not rows holding NULL.
            obsp.Value = barCode ?? string.Empty;
            OleDbParameter onsp = new OleDbParameter("@OldName", OleDbType.VarChar);
            onsp.Value = name ?? string.Empty;
            op.Add(obsp);
            op.Add(onsp);
            // Returns the affected row count; 0 means no row had the old BarCode and Name pair.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_EXIST, op.ToArray());
        }


        public DataTable GetInterPlanByChsCode(string chsCode)
        {
            OleDbParameter csp = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Appending % gives a prefix search; null or empty input becomes "%" and lists every
            // row with a non-null ChsCode.
            csp.Value = (chsCode ?? string.Empty) + "%";
            OleDbParameter[] op = { csp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHSCODE, op);
        }

        /// <summary>
        /// 检索院内品种
        /// </summary>
        public DataTable GetInterPlan()
        {

            // Times the full query in rounded whole seconds and replaces the stored InterPlanTime
            // when it falls outside [sec, sec+1]; for example, with sec 4, a stored 2 or 6 becomes
            // 4, while 4 or 5 are kept.
            SQLHelper.SetOpenDBTime(Settings.Default.InterPlanTime);
            DateTime sd = System.DateTime.Now;
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, null);
            TimeSpan ts = System.DateTime.Now - sd;
            int sec = Convert.ToInt32(ts.TotalSeconds);
            if (Settings.Default.InterPlanTime < sec | Settings.Default.InterPlanTime > sec + 1)
            {
                Settings.Default.InterPlanTime = sec;
                Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Settings.Default.InterPlanTime);

            }
            return dt;
        }
        /// <summary>
        /// 检索院内品种
        /// </summary>
        public DataTable GetInterPlan(string typeCode)
        {
            // Passes the stored duration to SQLHelper but does not time this query or update the
            // setting.
            SQLHelper.SetOpenDBTime(Settings.Default.InterPlanTime);
            OleDbParameter sp = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            sp.Value = typeCode;
            OleDbParameter[] op = { sp };

            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM, op);
        }

        /// <summary>
        /// 检索供应商Null院内品种
        /// </summary>

        public DataTable GetInterPlanBySFNull()
        {

            // Takes no parameters; the empty and NULL supplier test is written into the SQL.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ALL_SF_NULL, null);
        }
        /// <summary>
        /// 检索供应商Null院内品种
        /// </summary>
        public DataTable GetInterPlanBySFNull(string typeCode)
        {
            // typeCode is passed as is; a null value is not replaced here.
            OleDbParameter sp = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            sp.Value = typeCode;
            OleDbParameter[] op = { sp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM_SF_NULL, op);
        }

        /// <summary>
        /// 检索供应商院内品种
        /// </summary>

        public DataTable GetInterPlanBySF(string supplyFactoryCode)
        {
            OleDbParameter psp = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar);
            // A null supplier becomes '', which matches only empty strings; rows with a NULL
            // supplier need GetInterPlanBySFNull.
            psp.Value = supplyFactoryCode ?? string.Empty;
            OleDbParameter[] op = { psp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ALL_SF, op);
        }
        /// <summary>
        /// 检索供应商院内品种
        /// </summary>
        public DataTable GetInterPlanBySF(string typeCode, string supplyFactoryCode)
        {
            OleDbParameter sp = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            sp.Value = typeCode;
            OleDbParameter psp = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            psp.Value = supplyFactoryCode;
            // Order TypeCode then SupplyFactoryCode follows the WHERE clause of
            // SQL_SELECT_ITEM_SF.
            OleDbParameter[] op = { sp, psp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM_SF, op);
        }

        /// <summary>
        /// Creates one parameter per stored column; the string sizes cap how many characters are
        /// sent for each value.
        /// </summary>
        private OleDbParameter[] GetParameterArr(InterPlan interPlan)
        {
            OleDbParameter sp = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            sp.Value = interPlan.TypeCode;
            OleDbParameter csp = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            csp.Value = interPlan.ChsCode;
            // Price is sent as a single-precision float and Count as a 32-bit integer.
            OleDbParameter pisp = new OleDbParameter("@Price", OleDbType.Single);
            pisp.Value = interPlan.Price;
            OleDbParameter cisp = new OleDbParameter("@Count", OleDbType.Integer);
            cisp.Value = interPlan.Count;

            OleDbParameter nsp = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            nsp.Value = interPlan.Name;
            OleDbParameter usp = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            usp.Value = interPlan.UnitCode;
            OleDbParameter ltsp = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60);
            ltsp.Value = interPlan.LicenseTitle;
            OleDbParameter ssp = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            ssp.Value = interPlan.Standards;
            OleDbParameter pcsp = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            pcsp.Value = interPlan.ProductionFactoryCode;
            OleDbParameter sfcsp = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            sfcsp.Value = interPlan.SupplyFactoryCode;
            OleDbParameter idsp = new OleDbParameter("@InDate", OleDbType.DBDate);
            idsp.Value = interPlan.InDate;
            OleDbParameter bcsp = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            bcsp.Value = interPlan.BarCode;
            OleDbParameter dfsp = new OleDbParameter("@DrugFormCode", OleDbType.VarChar, 8);
            dfsp.Value = interPlan.DrugFormCode;
            OleDbParameter wsp = new OleDbParameter("@Worker", OleDbType.VarChar, 20);
            wsp.Value = interPlan.Worker;


            // OLE DB binds by position, not name: this order matches SQL_INSERT's columns,
            // SQL_EDIT's SET list followed by its BarCode and Name WHERE, and the first 14 slots
            // of SQL_EDIT_EXIST. Keep BarCode and Name last.
            OleDbParameter[] op = { sp, csp, pisp, cisp, usp, ltsp, ssp, pcsp, sfcsp, idsp, dfsp, wsp, bcsp, nsp };
            return op;

        }

        public int Insert(InterPlan interPlan)
        {

            // Nothing here checks for duplicates; callers can use IsExistName first to avoid two
            // rows with the same BarCode and Name.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParameterArr(interPlan));
        }

        public int Update(InterPlan interPlan)
        {

            // Updates the row whose BarCode and Name equal the object's own; returns 0 when no
            // such row exists.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParameterArr(interPlan));
        }

        public int Delete()
        {

            // Removes every row of the plan and returns the number deleted.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        public int Delete(string barCode, string name)
        {

            // Parameter order BarCode then Name matches the WHERE clause.
            OleDbParameter pcsp = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pcsp.Value = barCode;
            OleDbParameter nsp = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            nsp.Value = name;
            OleDbParameter[] op = { pcsp, nsp };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_CODE, op);
        }

        public bool IsExistName(string barCode, string name)
        {

            OleDbParameter pcsp = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            pcsp.Value = barCode;

            OleDbParameter nsp = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            nsp.Value = name;
            OleDbParameter[] op = { pcsp, nsp };
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_NAME, op);
            // True when at least one row has both the BarCode and the Name.
            return dt.Rows.Count > 0;
        }

    }
}
