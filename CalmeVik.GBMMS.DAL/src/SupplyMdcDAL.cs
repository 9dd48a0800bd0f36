/*
 * Maintains SupplyMdc, a list of drugs with name, mnemonic code, price, licence title, standards
 * and codes for unit, producer, supplier and dosage form. Reads and deletes take a WHERE clause
 * built by the caller and pasted into the SQL text, while Insert and Update bind the entity's
 * fields through GetParameterArr in positional order. Reads add readable names for the four codes
 * from BaseInfo. GetMaxID reports the highest existing ID as an integer, with 0 for an empty
 * table.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DBUtility;
using System.Data.OleDb;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// No instance state beyond SQL constants; every call goes through the static SQLHelper.
    /// </summary>
    public class SupplyMdcDAL
    {
        #region SQL
        //参数为条件
        private const string SQL_SELECT_ALL = @"SELECT   (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,SupplyMdc.*
                                             FROM SupplyMdc {0}";

        //插入
        private const string SQL_INSERT = @"INSERT INTO SupplyMdc(Name,ChsCode,Price,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,LoginDate,DrugFormCode,ID) VALUES(@Name,@ChsCode,@Price,@UnitCode,@LicenseTitle,@Standards,@ProductionFactoryCode,@SupplyFactoryCode,@LoginDate,@DrugFormCode,@ID)";

        //编辑
        private const string SQL_EDIT = @"UPDATE  SupplyMdc SET Name=@Name,ChsCode=@ChsCode,Price=@Price,UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,SupplyFactoryCode=@SupplyFactoryCode,LoginDate=@LoginDate,DrugFormCode=@DrugFormCode WHERE ID=@ID";

        //删除
        private const string SQL_DELETE = @"delete  from  SupplyMdc  {0}";

        //读取最大的ID
        private const string SQL_SELECT_ID = @"SELECT  iif( IsNull(max(ID)), 0, max(ID)) as MaxID FROM SupplyMdc";

        #endregion
        /// <summary>
        /// 准备参数
        /// </summary>
        /// <param name="supplyMdc">常用药品实体</param>
        /// <returns></returns>
        private OleDbParameter[] GetParameterArr(Model.SupplyMdc supplyMdc)
        {
            //药品名称
            OleDbParameter para_name = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            para_name.Value = supplyMdc.Name;
            //助记码
            OleDbParameter para_chsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            para_chsCode.Value = supplyMdc.ChsCode;
            //价格
            OleDbParameter para_price = new OleDbParameter("@Price", OleDbType.Single);
            // Single carries the price as a 32-bit float.
            para_price.Value = supplyMdc.Price;
            //药品单位编码
            OleDbParameter para_unitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            // Resolved in reads to Unit through BaseInfo under MdsType 'X' and NodeType 'DW'.
            para_unitCode.Value = supplyMdc.UnitCode;
            //准字
            OleDbParameter para_licenseTitle = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60);
            para_licenseTitle.Value = supplyMdc.LicenseTitle;
            //规格
            OleDbParameter para_standards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            para_standards.Value = supplyMdc.Standards;
            //生产厂家编码
            OleDbParameter para_productionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            // Resolved to ProductionFactory under NodeType 'SC', and the supplier code below to
            // SupplyFactory under 'GY'.
            para_productionFactoryCode.Value = supplyMdc.ProductionFactoryCode;
            //供应厂商编码
            OleDbParameter para_supplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            para_supplyFactoryCode.Value = supplyMdc.SupplyFactoryCode;
            //登录日期
            OleDbParameter para_loginDate = new OleDbParameter("@LoginDate", OleDbType.DBDate);
            // DBDate describes a date without time of day.
            para_loginDate.Value = supplyMdc.LoginDate;
            //剂型编码
            OleDbParameter para_drugForm = new OleDbParameter("@DrugFormCode", OleDbType.VarChar, 8);
            // Resolved to DrugForm under NodeType 'JX'.
            para_drugForm.Value = supplyMdc.DrugFormCode;
            //药品流水号
            OleDbParameter para_id = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            // The ID is last, matching its final place in the INSERT list and in SQL_EDIT's WHERE.
            para_id.Value = supplyMdc.ID;

            // OleDb binds by position, so this order must stay Name through DrugFormCode and then
            // ID, exactly as the INSERT columns and the SET list plus WHERE ID run; a mismatch
            // writes values into the wrong columns.
            OleDbParameter[] parameterArr = 
            {
                para_name,
                para_chsCode,
                para_price,
                para_unitCode,
                para_licenseTitle,
                para_standards,
                para_productionFactoryCode,
                para_supplyFactoryCode,
                para_loginDate,
                para_drugForm,
                para_id
            };
            return parameterArr;

        }

        #region 基础信息—常用药品设置

        /// <summary>
        /// 添加药品
        /// </summary>
        /// <param name="supplyMdc">常用药品实体</param>
        public int InsertSupplyMdc(Model.SupplyMdc supplyMdc)
        {
            // The ID is taken from the entity, not generated here; GetMaxID gives the current
            // highest value for the caller to build on.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParameterArr(supplyMdc));
        }
        /// <summary>
        /// 修改药品
        /// </summary>
        /// <param name="supplyMdc">常用药品实体</param>
        public int UpdateSupplyMdc(Model.SupplyMdc supplyMdc)
        {
            // Finds the row by the entity's ID, so the ID itself cannot be changed; no matching ID
            // means nothing is updated.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParameterArr(supplyMdc));
        }
        #endregion


        /// <summary>
        /// 查询药品
        /// </summary>        
        /// <returns>数据集</returns>
        public DataTable GetSupplyMdc(string strSQLWhere)
        {
            // The argument goes straight after "FROM SupplyMdc", so it must carry its own "where"
            // keyword, e.g. "where Name='X'"; an empty string returns every drug. Values have to
            // be written into the text because no parameters are passed.
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT_ALL, strSQLWhere), null);
        }

        /// <summary>
        /// 删除药品
        /// </summary>
        /// <param name="strSqlWhere">删除条件</param>
        /// <returns></returns>
        public int DeleteSupplyMdc(string strSqlWhere)
        {
            // Same pasting as the read: the argument must start with "where", and an empty string
            // deletes every row of SupplyMdc.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, String.Format(SQL_DELETE, strSqlWhere), null);
        }



        /// <summary>
        /// 获取当前最大流水号
        /// </summary>
        /// <returns>最大流水号</returns>
        public int GetMaxID()
        {
            // Stays 0 if the query gives back no row.
            int serialNum = 0;
            // iif turns the null MAX of an empty table into 0, so the query always yields one row.
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_ID, null);
            // Guards the row access, although the iif above already ensures a row.
            if (dt.Rows.Count > 0)
            {
                // The value goes through text before parsing: a MaxID of 57 gives "57" and then
                // 57, while text that is not a whole number makes int.Parse throw FormatException.
                serialNum = int.Parse(dt.Rows[0]["MaxID"].ToString());
            }
            // The highest ID, not the next one; the caller adds to it.
            return serialNum;
        }
    }
}
