/*
 * Reads and writes rows of the InterChsPlan table through SQLHelper, using OleDb parameters. Every
 * select shares one column list that adds the BaseInfo names of the row's codes under MdsType 'Z';
 * the variants differ only in filter and order. The OleDb provider binds parameters by position,
 * not by name. Each array here must therefore list its values in the order the statement's
 * placeholders appear. GetParameterArr builds the twelve values shared by the insert and both
 * updates.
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
    //中药采购计划
    public class InterChsPlanDAL
    {
        #region 添加查找更新删除的Sql语句

        /// <summary>
        /// Type, Unit, ProductionArea and SupplyFactory come from subqueries on the BaseInfo
        /// entries of node type FL, DW, CD and GY with the matching code, and read null when no
        /// entry matches.
        /// </summary>
        private const string SQL_SELECT = "SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InterChsPlan.TypeCode)) as Type,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InterChsPlan.UnitCode)) as Unit,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InterChsPlan.ProductionAreaCode)) as ProductionArea,\r\n" +
                                                       "(select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InterChsPlan.SupplyFactoryCode)) as SupplyFactory,\r\n" +
                                                        "InDate,Worker,\r\n" +
                                                        "ChsMdcID,TypeCode,ChsCode,Price,Count,Name,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode\r\n" +
                                                        "FROM InterChsPlan ";
        private const string SQL_SELECT_ALL = SQL_SELECT + "order by TypeCode";
        private const string SQL_SELECT_ALL_SF = SQL_SELECT + "where SupplyFactoryCode=@SupplyFactoryCode order by TypeCode";
        /// <summary>
        /// A plan with no supplier may hold an empty string or null, so both are matched.
        /// </summary>
        private const string SQL_SELECT_ALL_SF_NULL = SQL_SELECT + "where SupplyFactoryCode='' or SupplyFactoryCode is null  order by TypeCode";
        private const string SQL_SELECT_ITEM = SQL_SELECT + "WHERE TypeCode=@TypeCode";
        private const string SQL_SELECT_ITEM_SF = SQL_SELECT + "WHERE TypeCode=@TypeCode and SupplyFactoryCode=@SupplyFactoryCode";
        private const string SQL_SELECT_ITEM_SF_NULL = SQL_SELECT + "WHERE TypeCode=@TypeCode and (SupplyFactoryCode='' or SupplyFactoryCode is null )";
        /// <summary>
        /// This is a prefix search, with the caller appending %. Shorter names sort first, so "当归"
        /// comes before "当归片".
        /// </summary>
        private const string SQL_SELECT_CHSCODE = SQL_SELECT + "WHERE (ChsCode like @ChsCode) order by     len(Name),Name";

        private const string SQL_EDIT_EXIST = "UPDATE  InterChsPlan SET TypeCode=@TypeCode ,ChsCode=@ChsCode,Price=@Price,[Count]=@Count,\r\n" +
                                               "UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,SupplyFactoryCode=@SupplyFactoryCode,InDate=@InDate,Worker=@Worker ,\r\n" +
                                               "ChsMdcID=@ChsMdcID , Name=@Name\r\n" +
                                              "WHERE (ChsMdcID=@OldChsMdcID AND Name=@OldName)";
        /// <summary>
        /// ChsMdcID and Name only select the row here, so this statement can't rename a plan. Its
        /// placeholders end with that pair, as GetParameterArr's array does.
        /// </summary>
        private const string SQL_EDIT = "UPDATE  InterChsPlan SET TypeCode=@TypeCode ,ChsCode=@ChsCode,Price=@Price,[Count]=@Count,\r\n" +
                                               "UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,SupplyFactoryCode=@SupplyFactoryCode,InDate=@InDate,Worker=@Worker\r\n" +
                                              "WHERE (ChsMdcID=@ChsMdcID AND Name=@Name)";
        private const string SQL_INSERT = "INSERT INTO InterChsPlan(TypeCode ,ChsCode,Price,[Count],UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,InDate,Worker,ChsMdcID,Name) " +
                                                                "VALUES(@TypeCode ,@ChsCode,@Price,@Count,@UnitCode,@Standards,@ProductionAreaCode,@SupplyFactoryCode,@InDate,@Worker,@ChsMdcID,@Name)";
        private const string SQL_DELETE_CODE = "delete  from   InterChsPlan  WHERE (ChsMdcID=@ChsMdcID AND Name=@Name)";
        /// <summary>
        /// No WHERE clause, so every plan is removed.
        /// </summary>
        private const string SQL_DELETE = "delete  from   InterChsPlan";
        private const string SQL_SELECT_NAME = "SELECT * FROM InterChsPlan  WHERE (ChsMdcID=@ChsMdcID AND Name=@Name)";
        #endregion

        public int Update(InterChsPlan interPlan, string id, string name)
        {
            // Copies the twelve shared parameters and appends the two old-key ones, keeping the
            // positional order that SQL_EDIT_EXIST expects.
            List<OleDbParameter> op = new List<OleDbParameter>(GetParameterArr(interPlan));
            OleDbParameter oisp = new OleDbParameter("@OldChsMdcID", OleDbType.VarChar);
            // A null id or name is sent as an empty string, so the parameter always carries a
            // value and matches rows whose key parts are empty.
            oisp.Value = id ?? string.Empty;
            OleDbParameter onsp = new OleDbParameter("@OldName", OleDbType.VarChar);
            onsp.Value = name ?? string.Empty;
            op.Add(oisp);
            op.Add(onsp);
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_EXIST, op.ToArray());
        }

        public DataTable GetInterChsPlanByChsCode(string chsCode)
        {
            OleDbParameter csp = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // The trailing % makes this a prefix match; a null or empty code becomes "%" and
            // matches every row.
            csp.Value = (chsCode ?? string.Empty) + "%";
            OleDbParameter[] op = { csp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHSCODE, op);
        }

        public DataTable GetInterChsPlan()
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InterChsPlanTime);
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, null);
        }

        public DataTable GetInterChsPlan(string typeCode)
        {
            SQLHelper.SetOpenDBTime(Settings.Default.InterChsPlanTime);
            // Type codes are sized to 8 characters, and a longer value is cut to that size when
            // sent.
            OleDbParameter sp = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            sp.Value = typeCode;
            OleDbParameter[] op = { sp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM, op);
        }

        public DataTable GetInterChsPlanBySFNull()
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ALL_SF_NULL, null);
        }

        public DataTable GetInterChsPlanBySFNull(string typeCode)
        {
            OleDbParameter sp = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            sp.Value = typeCode;
            OleDbParameter[] op = { sp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM_SF_NULL, op);
        }

        public DataTable GetInterChsPlanBySF(string supplyFactoryCode)
        {
            OleDbParameter psp = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar);
            // Unlike the two-argument overload, this one sends a null supplier code as an empty
            // string.
            psp.Value = supplyFactoryCode ?? string.Empty;
            OleDbParameter[] op = { psp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ALL_SF, op);
        }

        public DataTable GetInterChsPlanBySF(string typeCode, string supplyFactoryCode)
        {
            OleDbParameter sp = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            sp.Value = typeCode;
            OleDbParameter psp = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            psp.Value = supplyFactoryCode;
            OleDbParameter[] op = { sp, psp };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM_SF, op);
        }

        /// <summary>
        /// The order follows the placeholders shared by SQL_INSERT and SQL_EDIT: ChsMdcID and Name last.
        /// </summary>
        private OleDbParameter[] GetParameterArr(InterChsPlan interPlan)
        {
            OleDbParameter sp = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            sp.Value = interPlan.TypeCode;
            OleDbParameter csp = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            csp.Value = interPlan.ChsCode;
            // Price and Count go as single-precision floats.
            OleDbParameter pisp = new OleDbParameter("@Price", OleDbType.Single);
            pisp.Value = interPlan.Price;
            OleDbParameter cisp = new OleDbParameter("@Count", OleDbType.Single);
            cisp.Value = interPlan.Count;
            OleDbParameter usp = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            usp.Value = interPlan.UnitCode;
            OleDbParameter ssp = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            ssp.Value = interPlan.Standards;
            OleDbParameter pasp = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 8);
            pasp.Value = interPlan.ProductionAreaCode;
            OleDbParameter sfcsp = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            sfcsp.Value = interPlan.SupplyFactoryCode;
            // DBDate carries the date only, so any time of day in InDate is not sent.
            OleDbParameter idsp = new OleDbParameter("@InDate", OleDbType.DBDate);
            idsp.Value = interPlan.InDate;
            OleDbParameter wsp = new OleDbParameter("@Worker", OleDbType.VarChar, 20);
            wsp.Value = interPlan.Worker;
            OleDbParameter isp = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            isp.Value = interPlan.ChsMdcID;
            OleDbParameter nsp = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            nsp.Value = interPlan.Name;
            // This is the order of the placeholders in SQL_INSERT, SQL_EDIT and the start of
            // SQL_EDIT_EXIST. Reordering either side puts values in the wrong columns, since names
            // play no part in binding.
            OleDbParameter[] op = { sp, csp, pisp, cisp, usp, ssp, pasp, sfcsp, idsp, wsp, isp, nsp };
            return op;
        }

        public int Insert(InterChsPlan interPlan)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParameterArr(interPlan));
        }

        public int Update(InterChsPlan interPlan)
        {
            // Updates the row that has the model's own ChsMdcID and Name; changing those takes the
            // three-argument Update.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParameterArr(interPlan));
        }

        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        public int Delete(string id, string name)
        {
            OleDbParameter isp = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            isp.Value = id;
            OleDbParameter nsp = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            nsp.Value = name;
            OleDbParameter[] op = { isp, nsp };
            // Removes only the row that matches both id and name.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_CODE, op);
        }

        public bool IsExistName(string id, string name)
        {
            OleDbParameter isp = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            isp.Value = id;
            OleDbParameter nsp = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            nsp.Value = name;
            OleDbParameter[] op = { isp, nsp };
            // Fetches the whole matching rows only to count them; any one match means the pair is
            // taken.
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_NAME, op);
            return dt.Rows.Count > 0;
        }
    }
}
