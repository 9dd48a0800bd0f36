/*
 * Maintains the SupplyFactoryMdcChs table, which holds contact, licence, registration and GSP
 * details per supplier code. It lists these together with supplier names taken from BaseInfo nodes
 * where MdsType is Z and NodeType is GY. Insert and Update send only telephone, contact person,
 * memo and code, while InsertALL and UpdateALL send all eighteen fields. Each pair shares one
 * parameter builder whose order fits both its INSERT and its UPDATE. Delete and the filtered
 * Select splice a caller-supplied clause into their SQL text, while the unfiltered Select uses a
 * right join over BaseInfo.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;

namespace CalmeVik.GBMMS.DAL
{
    public class SupplyFactoryMdcChsDAL
    {
        /// <summary>
        /// 新增
        /// </summary>
        private const string SQL_INSERT =
            @"INSERT INTO SupplyFactoryMdcChs(Telephone,ContactPerson,[Memo],SupplyFactoryCode)
                                                                VALUES(@Telephone,@ContactPerson,@Memo,@SupplyFactoryCode)";

        /// <summary>
        /// 删除
        /// </summary>
        private const string SQL_DELETE = @"delete  from  SupplyFactoryMdcChs {0}";

        /// <summary>
        /// 查找   Z中药 GY供应商 CJ生产厂家
        /// </summary>
        private const string SQL_SELECT =
            @"SELECT   (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory,SupplyFactoryMdcChs.* from SupplyFactoryMdcChs {0}";

        /// <summary>
        /// 修改
        /// </summary>
        private const string SQL_UPDATE = @"UPDATE  SupplyFactoryMdcChs SET [Telephone]=@Telephone, [ContactPerson]=@ContactPerson,[Memo]=@Memo WHERE  SupplyFactoryCode=@SupplyFactoryCode";

        /// <summary>
        /// 查询视图
        /// </summary>
        private const string SQL_VIEW =
            @"SELECT    SupplyFactoryTemp.Name as SupplyFactory,SupplyFactoryMdcChs.* from SupplyFactoryMdcChs right join (select * from BaseInfo Where MdsType='Z' and NodeType='GY' ) as SupplyFactoryTemp  on SupplyFactoryMdcChs.SupplyFactoryCode= SupplyFactoryTemp.Code";
        #region  最新一列
        /// <summary>
        /// 新增
        /// </summary>
        private const string SQL_INSERT_ALL =
            @"INSERT INTO SupplyFactoryMdcChs(Telephone,ContactPerson,[Memo],UnitName ,Address ,LicenceEnableDate,LicenceName ,LicenceID , LicenceSendDate ,RegisterNo ,RegisterCash ,RegisterPerson ,RegisterDate ,GSPNo ,GSPEnableDate,ManageRange,FirstManageDate
,SupplyFactoryCode)
                                                                VALUES(@Telephone,@ContactPerson,@Memo,@UnitName ,@Address ,@LicenceEnableDate,@LicenceName ,@LicenceID , @LicenceSendDate ,@RegisterNo ,@RegisterCash ,@RegisterPerson ,@RegisterDate ,@GSPNo ,@GSPEnableDate,@ManageRange,@FirstManageDate
,@SupplyFactoryCode)";

        /// <summary>
        /// 修改
        /// </summary>
        private const string SQL_UPDATE_ALL = @"UPDATE  SupplyFactoryMdcChs SET [Telephone]=@Telephone, [ContactPerson]=@ContactPerson,[Memo]=@Memo,UnitName=@UnitName ,Address=@Address ,LicenceEnableDate=@LicenceEnableDate,LicenceName =@LicenceName,LicenceID =@LicenceID, LicenceSendDate =@LicenceSendDate,RegisterNo=@RegisterNo ,RegisterCash=@RegisterCash ,RegisterPerson =@RegisterPerson,RegisterDate=@RegisterDate ,GSPNo=@GSPNo ,GSPEnableDate=@GSPEnableDate,ManageRange=@ManageRange,FirstManageDate=@FirstManageDate
 WHERE  SupplyFactoryCode=@SupplyFactoryCode";
        #endregion

        /// <summary>
        /// 获取投影对象
        /// </summary>
        /// <param name="sfMdc">供应商或者生产厂家类</param>
        /// <returns>投影数组</returns>
        private OleDbParameter[] GetParamArrALL(SupplyFactoryMdc sfMdc)
        {
            // OleDb binds these parameters by position. The first seventeen fill the INSERT
            // columns or the UPDATE SET list in the same order. SupplyFactoryCode comes last, so
            // it lands on the final INSERT value or on the UPDATE WHERE key.
            OleDbParameter Telephone = new OleDbParameter("@Telephone", OleDbType.VarChar, 16);
            Telephone.Value = sfMdc.Telephone;

            OleDbParameter ContactPerson = new OleDbParameter("@ContactPerson", OleDbType.VarChar, 20);
            ContactPerson.Value = sfMdc.ContactPerson;

            OleDbParameter Memo = new OleDbParameter("@Memo", OleDbType.VarChar, 200);
            Memo.Value = sfMdc.Memo;

            OleDbParameter UnitName = new OleDbParameter("@UnitName", OleDbType.VarChar, 40);
            UnitName.Value = sfMdc.UnitName;

            OleDbParameter Address = new OleDbParameter("@Address", OleDbType.VarChar, 50);
            Address.Value = sfMdc.Address;

            // Date fields are sent as OleDbType.Date. Their values come straight from the model,
            // with no null or default handling.
            OleDbParameter LicenceEnableDate = new OleDbParameter("@LicenceEnableDate", OleDbType.Date);
            LicenceEnableDate.Value = sfMdc.LicenceEnableDate;

            OleDbParameter LicenceName = new OleDbParameter("@LicenceName", OleDbType.VarChar, 40);
            LicenceName.Value = sfMdc.LicenceName;

            OleDbParameter LicenceID = new OleDbParameter("@LicenceID", OleDbType.VarChar, 40);
            LicenceID.Value = sfMdc.LicenceID;

            OleDbParameter LicenceSendDate = new OleDbParameter("@LicenceSendDate ", OleDbType.Date);
            LicenceSendDate.Value = sfMdc.LicenceSendDate;

            OleDbParameter RegisterNo = new OleDbParameter("@RegisterNo", OleDbType.VarChar, 30);
            RegisterNo.Value = sfMdc.RegisterNo;

            // RegisterCash is sent as text, not as a number.
            OleDbParameter RegisterCash = new OleDbParameter("@RegisterCash", OleDbType.VarChar, 30);
            RegisterCash.Value = sfMdc.RegisterCash;

            OleDbParameter RegisterPerson = new OleDbParameter("@RegisterPerson", OleDbType.VarChar, 20);
            RegisterPerson.Value = sfMdc.RegisterPerson;

            OleDbParameter RegisterDate = new OleDbParameter("@RegisterDate", OleDbType.Date);
            RegisterDate.Value = sfMdc.RegisterDate;

            OleDbParameter GSPNo = new OleDbParameter("@GSPNo", OleDbType.VarChar, 30);
            GSPNo.Value = sfMdc.GSPNo;

            OleDbParameter GSPEnableDate = new OleDbParameter("@GSPEnableDate", OleDbType.Date);
            GSPEnableDate.Value = sfMdc.GSPEnableDate;

            OleDbParameter ManageRange = new OleDbParameter("@ManageRange", OleDbType.VarChar, 255);
            ManageRange.Value = sfMdc.ManageRange;

            OleDbParameter FirstManageDate = new OleDbParameter("@FirstManageDate", OleDbType.Date);
            FirstManageDate.Value = sfMdc.FirstManageDate;

            OleDbParameter SupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            SupplyFactoryCode.Value = sfMdc.SupplyFactoryCode;

            OleDbParameter[] param = {Telephone,ContactPerson,Memo,UnitName ,Address,LicenceEnableDate,
                                     LicenceName ,LicenceID , LicenceSendDate ,RegisterNo ,RegisterCash ,RegisterPerson ,RegisterDate ,GSPNo ,GSPEnableDate
                                     ,ManageRange,FirstManageDate
                                     ,SupplyFactoryCode
                                     
                                     };
            return param;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sfMdc">供应商或者生产厂家类</param>
        /// <returns>-1失败，1成功</returns>
        public int InsertALL(SupplyFactoryMdc sfMdc)
        {
            // Writes a full row. This method does not look for an existing row with the same code
            // first.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT_ALL, GetParamArrALL(sfMdc));
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sfMdc">供应商或者生产厂家类</param>
        /// <returns>-1失败，1成功</returns>
        public int UpdateALL(SupplyFactoryMdc sfMdc)
        {
            // Rewrites all seventeen non-key fields of the row whose code matches. A code with no
            // row changes nothing.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_ALL, GetParamArrALL(sfMdc));
        }

        /// <summary>
        /// 获取投影对象
        /// </summary>
        /// <param name="sfMdc">供应商或者生产厂家类</param>
        /// <returns>投影数组</returns>
        private OleDbParameter[] GetParamArr(SupplyFactoryMdc sfMdc)
        {
            // The same positional rule as in GetParamArrALL applies here, limited to the three
            // contact fields with the code last. That order fits SQL_INSERT's column list and
            // SQL_UPDATE's SET list followed by its WHERE.
            OleDbParameter Telephone = new OleDbParameter("@Telephone", OleDbType.VarChar, 16);
            Telephone.Value = sfMdc.Telephone;

            OleDbParameter ContactPerson = new OleDbParameter("@ContactPerson", OleDbType.VarChar, 20);
            ContactPerson.Value = sfMdc.ContactPerson;

            OleDbParameter Memo = new OleDbParameter("@Memo", OleDbType.VarChar, 200);
            Memo.Value = sfMdc.Memo;

            OleDbParameter SupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            SupplyFactoryCode.Value = sfMdc.SupplyFactoryCode;

            OleDbParameter[] param = { Telephone, ContactPerson, Memo, SupplyFactoryCode };
            return param;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sfMdc">供应商或者生产厂家类</param>
        /// <returns>-1失败，1成功</returns>
        public int Insert(SupplyFactoryMdc sfMdc)
        {
            // Creates a row holding only the contact fields and the code. The licence and
            // registration columns are left out of the INSERT.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(sfMdc));
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sfMdc">供应商或者生产厂家类</param>
        /// <returns>-1失败，1成功</returns>
        public int Update(SupplyFactoryMdc sfMdc)
        {
            // Changes only Telephone, ContactPerson and Memo, leaving the licence and registration
            // fields written by UpdateALL untouched.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, GetParamArr(sfMdc));
        }

        /// <summary>
        /// 删除所有记录
        /// </summary>
        /// <returns>-1失败</returns>
        public int Delete()
        {
            // Formats SQL_DELETE with an empty clause, so the statement has no WHERE and removes
            // every row.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, String.Format(SQL_DELETE, ""), null);
        }

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        /// <param name="strSqlWhere">条件语句</param>
        /// <returns></returns>
        public int Delete(string strSqlWhere)
        {
            // strSqlWhere is inserted verbatim after the table name, so it must include the WHERE
            // keyword itself, e.g. "where SupplyFactoryCode='01'". An empty or null string leaves
            // no condition and deletes every row. No parameters are bound.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, String.Format(SQL_DELETE, strSqlWhere), null);
        }

        /// <summary>
        /// 查询所有记录
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            // The right join keeps every BaseInfo row of type Z/GY. Suppliers without a
            // SupplyFactoryMdcChs row still appear, with their name in SupplyFactory and nulls in
            // the other columns. Detail rows whose code has no such BaseInfo node are dropped.
            return SQLHelper.ExecuteDataTable(SQL_VIEW, null);
        }

        /// <summary>
        /// 带条件查询
        /// </summary>
        /// <param name="strSqlWhere">条件语句</param>
        /// <returns></returns>
        public DataTable Select(string strSqlWhere)
        {
            // Unlike Select(), this reads from SupplyFactoryMdcChs and looks up each name with a
            // correlated subquery. Only rows present in the table are returned, and SupplyFactory
            // is null when no matching BaseInfo node exists. The clause is spliced in verbatim
            // after the table name, e.g. "where SupplyFactoryCode='01'".
            return SQLHelper.ExecuteDataTable(String.Format(SQL_SELECT, strSqlWhere), null);
        }
    }
}
