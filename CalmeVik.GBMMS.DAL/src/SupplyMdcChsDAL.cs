/*
 * Reads and writes herbal supply registrations in the SupplyMdcChs table through SQLHelper's
 * shared connection. Insert and update both take their values from one nine-parameter array built
 * from the model, so the column order of both statements has to follow that array. Reads add three
 * BaseInfo names to each row (unit, production area, supply factory) and take a caller-written
 * condition clause; deletes take the same kind of clause. GetMaxID gives the highest ID stored, or
 * 0 when the table is empty.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DBUtility;
using System.Data.OleDb;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// 中药供应登记 (herbal twin of SupplyMdcDAL)
    /// </summary>
    public class SupplyMdcChsDAL
    {
        #region SQL
        //参数为条件
        private const string SQL_SELECT_ALL = @"SELECT   (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=ProductionAreaCode)) as ProductionArea,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory,SupplyMdcChs.*
                                             FROM SupplyMdcChs {0}";

        //插入
        private const string SQL_INSERT = @"INSERT INTO SupplyMdcChs(Name,ChsCode,Price,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,LoginDate,ID) VALUES(@Name,@ChsCode,@Price,@UnitCode,@Standards,@ProductionAreaCode,@SupplyFactoryCode,@LoginDate,@ID)";

        //编辑
        private const string SQL_EDIT = @"UPDATE  SupplyMdcChs SET Name=@Name,ChsCode=@ChsCode,Price=@Price,UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,SupplyFactoryCode=@SupplyFactoryCode,LoginDate=@LoginDate WHERE ID=@ID";

        //删除
        private const string SQL_DELETE = @"delete  from  SupplyMdcChs  {0}";

        //读取最大的ID
        private const string SQL_SELECT_ID = @"SELECT  iif( IsNull(max(ID)), 0, max(ID)) as MaxID FROM SupplyMdcChs";
        #endregion

        private OleDbParameter[] GetParameterArr(Model.SupplyMdcChs supplyMdc)
        {
            OleDbParameter para_name = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            para_name.Value = supplyMdc.Name;
            OleDbParameter para_chsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            para_chsCode.Value = supplyMdc.ChsCode;
            // Price goes to the database as a single-precision float.
            OleDbParameter para_price = new OleDbParameter("@Price", OleDbType.Single);
            para_price.Value = supplyMdc.Price;
            OleDbParameter para_unitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            para_unitCode.Value = supplyMdc.UnitCode;
            OleDbParameter para_standards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            para_standards.Value = supplyMdc.Standards;
            OleDbParameter para_productionAreaCode = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 8);
            para_productionAreaCode.Value = supplyMdc.ProductionAreaCode;
            OleDbParameter para_supplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            para_supplyFactoryCode.Value = supplyMdc.SupplyFactoryCode;
            // DBDate is a date-only type, so LoginDate is sent without its time of day.
            OleDbParameter para_loginDate = new OleDbParameter("@LoginDate", OleDbType.DBDate);
            para_loginDate.Value = supplyMdc.LoginDate;
            // ID is sent as text even though GetMaxID reads the column back as a number.
            OleDbParameter para_id = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            para_id.Value = supplyMdc.ID;

            OleDbParameter[] parameterArr = 
            {
                para_name,
                para_chsCode,
                para_price,
                para_unitCode,
                para_standards,
                para_productionAreaCode,
                para_supplyFactoryCode,
                para_loginDate,
                para_id
            };
            return parameterArr;
        }

        public int InsertSupplyMdcChs(Model.SupplyMdcChs supplyMdc)
        {
            // Returns the number of rows written. The ID is taken from the model as given; nothing
            // here assigns it.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParameterArr(supplyMdc));
        }

        public int UpdateSupplyMdcChs(Model.SupplyMdcChs supplyMdc)
        {
            // Finds the row by the model's ID and overwrites all eight other columns. A field left
            // null on the model is stored as a database null, because PrepareCommand swaps null
            // for DBNull.Value. Returns 0 when no row has that ID.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParameterArr(supplyMdc));
        }

        public DataTable GetSupplyMdcChs(string strSQLWhere)
        {
            // The caller's clause replaces {0} word for word, including any WHERE keyword, and no
            // parameters are sent. Any values in it must therefore already be written as SQL
            // literals. A code with no BaseInfo match gives a null name in its column.
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_ALL, strSQLWhere), null);
        }

        public int DeleteSupplyMdcChs(string strSqlWhere)
        {
            // Like GetSupplyMdcChs, the clause is literal SQL text. The count of deleted rows is
            // returned.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, String.Format(SQL_DELETE, strSqlWhere), null);
        }

        public int GetMaxID()
        {
            // Stays 0 if the query returns no rows.
            int serialNum = 0;
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_ID, null);
            if (dt.Rows.Count > 0)
            {
                // MaxID comes back as an object and is parsed from its text; for example, a
                // largest ID of 17 returns 17. On an empty table, the iif in SQL_SELECT_ID has
                // already turned the null maximum into 0.
                serialNum = int.Parse(dt.Rows[0]["MaxID"].ToString());
            }
            return serialNum;
        }
    }
}
