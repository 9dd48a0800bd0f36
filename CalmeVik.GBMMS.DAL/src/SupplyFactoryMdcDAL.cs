/*
 * Stores contact and licence details for suppliers in SupplyFactoryMdc, keyed by
 * SupplyFactoryCode, whose names are looked up in BaseInfo. GetParamArr feeds the short Insert and
 * Update, which touch only telephone, contact person and memo. GetParamArrALL feeds InsertALL and
 * UpdateALL, which write every detail column. OleDb binds by position, so each builder's array
 * follows its statements' placeholder order, with SupplyFactoryCode last so it lands in the WHERE
 * clause of the updates. Select() lists every BaseInfo supplier, even those without a details row.
 */
using System.Linq;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;
namespace CalmeVik.GBMMS.DAL
{
   /// <summary>
   /// Has no fields; each call builds new parameters and runs one statement through SQLHelper.
   /// </summary>
   public class SupplyFactoryMdcDAL
    {
        /// <summary>
        /// 插入表
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO SupplyFactoryMdc(Telephone,ContactPerson,[Memo],SupplyFactoryCode)
                                                                VALUES(@Telephone,@ContactPerson,@Memo,@SupplyFactoryCode)";
        /// <summary>
        /// 删除表
        /// </summary>
        private const string SQL_DELETE = "delete  from  SupplyFactoryMdc {0}";
        /// <summary>
        /// 查询表
        /// </summary>
        private const string SQL_SELECT = @"SELECT   (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=SupplyFactoryCode)) as SupplyFactory,SupplyFactoryMdc.* from SupplyFactoryMdc {0}";
        /// <summary>
        /// 编辑
        /// </summary>
        private const string SQL_UPDATE = @"UPDATE  SupplyFactoryMdc SET [Telephone]=@Telephone, [ContactPerson]=@ContactPerson,[Memo]=@Memo WHERE  SupplyFactoryCode=@SupplyFactoryCode";
        /// <summary>
        /// 查询表
        /// </summary>
        private const string SQL_VIEW = @"SELECT    SupplyFactoryTemp.Name as SupplyFactory,SupplyFactoryMdc.* from SupplyFactoryMdc right join (select * from BaseInfo Where MdsType='X' and NodeType='GY' ) as SupplyFactoryTemp  on SupplyFactoryMdc.SupplyFactoryCode= SupplyFactoryTemp.Code";



        /// <summary>
        /// Writes all 17 detail columns plus SupplyFactoryCode; the column list, the VALUES list
        /// and GetParamArrALL share one order.
        /// </summary>
        private const string SQL_INSERT_ALL = @"INSERT INTO SupplyFactoryMdc(Telephone,ContactPerson,[Memo],UnitName ,Address ,LicenceEnableDate,LicenceName ,LicenceID , LicenceSendDate ,RegisterNo ,RegisterCash ,RegisterPerson ,RegisterDate ,GSPNo ,GSPEnableDate,ManageRange,FirstManageDate
,SupplyFactoryCode)
                                                                VALUES(@Telephone,@ContactPerson,@Memo,@UnitName ,@Address ,@LicenceEnableDate,@LicenceName ,@LicenceID , @LicenceSendDate ,@RegisterNo ,@RegisterCash ,@RegisterPerson ,@RegisterDate ,@GSPNo ,@GSPEnableDate,@ManageRange,@FirstManageDate
,@SupplyFactoryCode)";



        /// <summary>
        /// 编辑
        /// </summary>
        private const string SQL_UPDATE_ALL = @"UPDATE  SupplyFactoryMdc SET [Telephone]=@Telephone, [ContactPerson]=@ContactPerson,[Memo]=@Memo,UnitName=@UnitName ,Address=@Address ,LicenceEnableDate=@LicenceEnableDate,LicenceName =@LicenceName,LicenceID =@LicenceID, LicenceSendDate =@LicenceSendDate,RegisterNo=@RegisterNo ,RegisterCash=@RegisterCash ,RegisterPerson =@RegisterPerson,RegisterDate=@RegisterDate ,GSPNo=@GSPNo ,GSPEnableDate=@GSPEnableDate,ManageRange=@ManageRange,FirstManageDate=@FirstManageDate
 WHERE  SupplyFactoryCode=@SupplyFactoryCode";



        /// <summary>
        /// Builds the 18 parameters for InsertALL and UpdateALL. Both statements list the 17 detail
        /// columns in the same order and then SupplyFactoryCode. That value is the last VALUES
        /// entry on insert and the WHERE value on update, so one array serves both.
        /// </summary>
        private OleDbParameter[] GetParamArrALL(SupplyFactoryMdc sfMdc)
        {

            OleDbParameter paraTelephone = new OleDbParameter("@Telephone", OleDbType.VarChar, 16);
            paraTelephone.Value = sfMdc.Telephone;
            OleDbParameter paraPerson = new OleDbParameter("@ContactPerson", OleDbType.VarChar, 20);
            paraPerson.Value = sfMdc.ContactPerson;
            OleDbParameter paraMemo = new OleDbParameter("@Memo", OleDbType.VarChar, 200);
            paraMemo.Value = sfMdc.Memo;



            OleDbParameter paraUnitName = new OleDbParameter("@UnitName", OleDbType.VarChar, 40);
            paraUnitName.Value = sfMdc.UnitName;
            OleDbParameter paraAddress = new OleDbParameter("@Address", OleDbType.VarChar, 50);
            paraAddress.Value = sfMdc.Address;
            // Date fields here use OleDbType.Date, which keeps the time of day, unlike the DBDate
            // used for storage rows.
            OleDbParameter paraLicenceEnableDate = new OleDbParameter("@LicenceEnableDate", OleDbType.Date);
            paraLicenceEnableDate.Value = sfMdc.LicenceEnableDate;
            OleDbParameter paraLicenceName = new OleDbParameter("@LicenceName", OleDbType.VarChar, 40);
            paraLicenceName.Value = sfMdc.LicenceName;
            OleDbParameter paraLicence = new OleDbParameter("@LicenceID", OleDbType.VarChar, 40);
            paraLicence.Value = sfMdc.LicenceID;
            OleDbParameter paraLicenceSendDate = new OleDbParameter("@LicenceSendDate ", OleDbType.Date);
            paraLicenceSendDate.Value = sfMdc.LicenceSendDate;


            OleDbParameter paraRegisterNo = new OleDbParameter("@RegisterNo", OleDbType.VarChar, 30);
            paraRegisterNo.Value = sfMdc.RegisterNo;
            // RegisterCash is sent as text, not as a number.
            OleDbParameter paraRegisterCash = new OleDbParameter("@RegisterCash", OleDbType.VarChar, 30);
            paraRegisterCash.Value = sfMdc.RegisterCash;
            OleDbParameter paraRegisterPerson = new OleDbParameter("@RegisterPerson", OleDbType.VarChar, 20);
            paraRegisterPerson.Value = sfMdc.RegisterPerson;
            OleDbParameter paraRegisterDate = new OleDbParameter("@RegisterDate", OleDbType.Date);
            paraRegisterDate.Value = sfMdc.RegisterDate;
            OleDbParameter paraGSPNo = new OleDbParameter("@GSPNo", OleDbType.VarChar, 30);
            paraGSPNo.Value = sfMdc.GSPNo;
            OleDbParameter paraGSPEnableDate = new OleDbParameter("@GSPEnableDate", OleDbType.Date);
            paraGSPEnableDate.Value = sfMdc.GSPEnableDate;
            OleDbParameter paraManageRange = new OleDbParameter("@ManageRange", OleDbType.VarChar, 255);
            paraManageRange.Value = sfMdc.ManageRange;
            OleDbParameter paraFirstManageDate = new OleDbParameter("@FirstManageDate", OleDbType.Date);
            paraFirstManageDate.Value = sfMdc.FirstManageDate;



            OleDbParameter paraSupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            paraSupplyFactoryCode.Value = sfMdc.SupplyFactoryCode;



            // Array order, not creation order, decides binding; SupplyFactoryCode must stay last.
            OleDbParameter[] paramArr = { paraTelephone, paraPerson, paraMemo, 
paraUnitName,paraAddress,paraLicenceEnableDate , paraLicenceName,paraLicence,paraLicenceSendDate,



paraRegisterNo,paraRegisterCash,paraRegisterPerson,paraRegisterDate,paraGSPNo,paraGSPEnableDate, paraManageRange, paraFirstManageDate,
paraSupplyFactoryCode};

            return paramArr;
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="sfMdc"></param>
        /// <returns></returns>
        public int InsertALL(SupplyFactoryMdc sfMdc)
        {
            // Inserts one full details row for sfMdc.SupplyFactoryCode.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT_ALL, GetParamArrALL(sfMdc));
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sfMdc"></param>
        /// <returns></returns>
        public int UpdateALL(SupplyFactoryMdc sfMdc)
        {
            // Overwrites all 17 detail columns of the rows with this SupplyFactoryCode. If none
            // exists nothing changes, and InsertALL is needed instead.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_ALL, GetParamArrALL(sfMdc));
        }
        /// <summary>
        /// Builds the four parameters for Insert and Update: telephone, contact person and memo,
        /// then SupplyFactoryCode last, matching both SQL_INSERT and SQL_UPDATE.
        /// </summary>
        private OleDbParameter[] GetParamArr(SupplyFactoryMdc sfMdc)
        {

            OleDbParameter paraTelephone = new OleDbParameter("@Telephone", OleDbType.VarChar, 16);
            paraTelephone.Value = sfMdc.Telephone;
            OleDbParameter paraPerson = new OleDbParameter("@ContactPerson", OleDbType.VarChar, 20);
            paraPerson.Value = sfMdc.ContactPerson;
            OleDbParameter paraMemo = new OleDbParameter("@Memo", OleDbType.VarChar, 200);
            paraMemo.Value = sfMdc.Memo;


            OleDbParameter paraSupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            paraSupplyFactoryCode.Value = sfMdc.SupplyFactoryCode;
            OleDbParameter[] paramArr = { paraTelephone, paraPerson, paraMemo, 
 paraSupplyFactoryCode};

            return paramArr;
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="sfMdc"></param>
        /// <returns></returns>
        public int Insert(SupplyFactoryMdc sfMdc)
        {
            // Writes only the three contact columns and the code; the licence and registration
            // columns get no values from this call.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(sfMdc));
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sfMdc"></param>
        /// <returns></returns>
        public int Update(SupplyFactoryMdc sfMdc)
        {
            // Changes only telephone, contact person and memo; the licence and registration
            // columns keep their stored values.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, GetParamArr(sfMdc));
        }
        /// <summary>
        /// 删除一张表
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Formatting with an empty string leaves a bare delete from SupplyFactoryMdc, which
            // removes every row.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, ""), null);
        }
        /// <summary>
        /// 按一定条件删除
        /// </summary>
        /// <param name="strSqlWhere"></param>
        /// <returns></returns>
        public int Delete(string strSqlWhere)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, strSqlWhere), null);
        }
        /// <summary>
        /// 查询实体
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            // The right join starts from the BaseInfo suppliers with MdsType 'X' and NodeType
            // 'GY'. A supplier with no details row still appears, with its SupplyFactoryMdc
            // columns null, and SupplyFactory holds the BaseInfo name.
            return SQLHelper.ExecuteDataTable(SQL_VIEW, null);
        }
        /// <summary>
        /// 按指定选择实体
        /// </summary>
        /// <param name="strSqlWhere"></param>
        /// <returns></returns>
        public DataTable Select(string strSqlWhere)
        {
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT, strSqlWhere), null);
        }
    }
}
