/*
 * Reads and maintains DictionaryMdc drug rows, each identified by an integer No. Unit, factory and
 * drug-form codes are resolved to names through BaseInfo rows of MdsType 'X'. Reads return
 * DataTables from SQLHelper, while writes share one parameter array from GetParamArr whose order
 * fits both the INSERT and the UPDATE text, because OleDb binds by position. The constructor and
 * GetDictionaryMdc pass the saved DictionaryMdcTime setting to SQLHelper.SetOpenDBTime, and
 * GetDictionaryMdc re-times the full list and saves a new value when it drifts. Insert writes
 * whatever No the caller sets, and GetDictionaryMdcMaxNo reports the current largest No.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
namespace CalmeVik.GBMMS.DAL
{
    /// <summary> 
    /// 所有药品信息（包括药典药品和非药典药品）DAL
    /// </summary>  
    public class DictionaryMdcDAL
    {
        #region sql语句
        /// <summary>
        /// Each correlated subquery turns a code into its BaseInfo Name (DW unit, SC factory, JX
        /// form), and a code with no matching row yields a null name; the newest No comes first.
        /// </summary>
        private const string SQL_SELECT_ALL = @"SELECT    [No],BarCode,Name,ChsCode,UnitCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='DW' and Code=UnitCode ) as Unit,LicenseTitle,Standards,ProductionFactoryCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='SC' and Code=ProductionFactoryCode) as ProductionFactory ,IsSysMdc,DrugFormCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='JX' and Code=DrugFormCode ) as DrugForm FROM DictionaryMdc order by [No] desc";
        /// <summary>
        /// Same columns as SQL_SELECT_ALL, limited to rows whose IsSysMdc is false.
        /// </summary>
        private const string SQL_SELECT_NEW = @"SELECT    [No],BarCode,Name,ChsCode,UnitCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='DW' and Code=UnitCode ) as Unit,LicenseTitle,Standards,ProductionFactoryCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='SC' and Code=ProductionFactoryCode) as ProductionFactory ,IsSysMdc,DrugFormCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='JX' and Code=DrugFormCode ) as DrugForm FROM DictionaryMdc where IsSysMdc=0  order by [No] desc";
        /// <summary>
        /// 根据缩小输入字母，查询大量记录
        /// </summary>
        private const string SQL_SELECT_CHS = @"SELECT   [No],BarCode,Name,ChsCode,UnitCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='DW' and Code=UnitCode ) as Unit,LicenseTitle,Standards,ProductionFactoryCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='SC' and Code=ProductionFactoryCode) as ProductionFactory ,IsSysMdc,DrugFormCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='JX' and Code=DrugFormCode ) as DrugForm  FROM DictionaryMdc WHERE (ChsCode like @ChsCode or BarCode like @BarCode)  order by     len(Name),Name, ProductionFactoryCode";
        /// <summary>
        /// Matches BarCode exactly, and DrugFormCode and DrugForm are not among the returned
        /// columns.
        /// </summary>
        private const string SQL_SELECT_BARCODE = @"SELECT  [No],BarCode,Name,ChsCode,UnitCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='DW' and Code=UnitCode ) as Unit,LicenseTitle,Standards,ProductionFactoryCode,(select Name from BaseInfo   WHERE MdsType='X' AND NodeType='SC' and Code=ProductionFactoryCode) as ProductionFactory,IsSysMdc  FROM DictionaryMdc WHERE BarCode = @BarCode";
        private const string SQL_DELETE_ALL = @"delete  from  DictionaryMdc  ";
        /// <summary>
        /// A non-empty result means this Name, Standards and ProductionFactoryCode combination is
        /// already present.
        /// </summary>
        private const string SQL_SELECT_EXIST = @"select * from DictionaryMdc where Name =@Name and Standards=@Standards and ProductionFactoryCode=@ProductionFactoryCode";
        //Name,Standards 和 ProductionFactoryCode 唯一， 不能重复
        private const string SQL_INSERT = @"INSERT INTO DictionaryMdc(BarCode,Name,ChsCode,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,IsSysMdc,DrugFormCode,[No]) VALUES(@BarCode,@Name,@ChsCode,@UnitCode,@LicenseTitle,@Standards,@ProductionFactoryCode,@IsSysMdc,@DrugFormCode,@No)";
        /// <summary>
        /// SET runs from BarCode to DrugFormCode and the WHERE uses No last, the same order as the
        /// INSERT columns, so one parameter array serves both statements; No itself is not changed.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  DictionaryMdc SET BarCode=@BarCode,Name=@Name,ChsCode=@ChsCode,UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,IsSysMdc=@IsSysMdc ,DrugFormCode=@DrugFormCode WHERE ([No]=@No)";
        /// <summary>
        /// The id is formatted into the text rather than bound, and Delete(int) supplies it as an
        /// int, which formats as plain digits.
        /// </summary>
        private const string SQL_DELETE = @"delete  from  DictionaryMdc  WHERE  ([No]={0})";
        /// <summary>
        /// On an empty table max([No]) is null and iif/IsNull turns it into 0, so the single MaxNo
        /// row holds 0 or the largest No.
        /// </summary>
        private const string SQL_SELECT_MAX_NO = "SELECT  iif( IsNull( max([No])), 0,  max([No]) ) as MaxNo  FROM DictionaryMdc ";
        #endregion

        /// <summary>
        /// Passes the saved DictionaryMdcTime to SQLHelper.SetOpenDBTime whenever an instance is
        /// created.
        /// </summary>
        public DictionaryMdcDAL()
        {
            //performance record
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.DictionaryMdcTime);
        }

        #region 数据层

        /// <summary>
        /// 情除所有药品信息
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Clears the whole table and returns the deleted-row count.
            return SQLHelper.ExecuteNonQuery(SQL_DELETE_ALL);
        }


        /// <summary>
        /// Builds the ten parameters that Insert and Update share. They are ordered from BarCode to
        /// DrugFormCode and then No, which matches both the SQL_INSERT column list and the
        /// SET-then-WHERE order of SQL_EDIT. Moving No would bind it to the wrong placeholder.
        /// </summary>
        private OleDbParameter[] GetParamArr(Model.DictionaryMdc dictionaryMdc)
        {
            OleDbParameter oParaNo = new OleDbParameter("@No", OleDbType.Integer);
            oParaNo.Value = dictionaryMdc.No;

            // Sizes: BarCode 30, Name 40, ChsCode 20, each code 8, LicenseTitle 60 and Standards
            // 40 characters.
            OleDbParameter oParaBarCde = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            oParaBarCde.Value = dictionaryMdc.BarCode;

            OleDbParameter oParaName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            oParaName.Value = dictionaryMdc.Name;

            OleDbParameter oParaChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            oParaChsCode.Value = dictionaryMdc.ChsCode;


            OleDbParameter oParaUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            oParaUnitCode.Value = dictionaryMdc.UnitCode;

            OleDbParameter oParaLicenseTitle = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60);
            oParaLicenseTitle.Value = dictionaryMdc.LicenseTitle;

            OleDbParameter oParaStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            oParaStandards.Value = dictionaryMdc.Standards;


            OleDbParameter oParaProductionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            oParaProductionFactoryCode.Value = dictionaryMdc.ProductionFactoryCode;

            // SQL_SELECT_NEW returns only the rows where this flag is false.
            OleDbParameter oParaIsSysMdc = new OleDbParameter("@IsSysMdc", OleDbType.Boolean);
            oParaIsSysMdc.Value = dictionaryMdc.IsSysMdc;

            OleDbParameter oParaDrugFormCode = new OleDbParameter("@DrugFormCode", OleDbType.VarChar, 8);
            oParaDrugFormCode.Value = dictionaryMdc.DrugFormCode;

            OleDbParameter[] arrParams ={ oParaBarCde,
                                          oParaName,
                                          oParaChsCode,
                                          oParaUnitCode,
                                          oParaLicenseTitle,
                                          oParaStandards,
                                          oParaProductionFactoryCode,
                                          oParaIsSysMdc,
                                          oParaDrugFormCode,
                                          oParaNo
                                        };
            return arrParams;
        }
        #endregion

        /// <summary>
        /// Returns the rows whose Name, Standards and ProductionFactoryCode all equal the
        /// arguments; an empty table means the combination is unused.
        /// </summary>
        public DataTable IsExistDictionaryMdc(string name, string standards, string productionFactoryCode)
        {
            OleDbParameter oParaName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            oParaName.Value = name;

            OleDbParameter oParaStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            oParaStandards.Value = standards;

            OleDbParameter oParaProductionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            oParaProductionFactoryCode.Value = productionFactoryCode;

            // The order matches the placeholders in SQL_SELECT_EXIST.
            OleDbParameter[] arrParams ={ oParaName,oParaStandards,oParaProductionFactoryCode };

            return SQLHelper.ExecuteDataTable(SQL_SELECT_EXIST, arrParams);
        }

        /// <summary>
        /// 获取药品名称信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetDictionaryMdc()
        {
            //performance record
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.DictionaryMdcTime);

            DateTime startTime = DateTime.Now;//当前时间     
            DataTable dtThis = SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, null);
            TimeSpan useTime = DateTime.Now - startTime;  //使用时间

            // The elapsed time is rounded to whole seconds and handled by the same rule as in
            // BaseInfoDal: saved 4 and measured 2 gives 4 > 3, so 2 is saved and reapplied.
            int iThisTime = Convert.ToInt32(useTime.TotalSeconds);


            if (Properties.Settings.Default.DictionaryMdcTime < iThisTime |
                Properties.Settings.Default.DictionaryMdcTime > iThisTime + 1)
            {
                Properties.Settings.Default.DictionaryMdcTime =//时间赋值
                        Convert.ToInt32(iThisTime);
                Properties.Settings.Default.Save();

                //赋给连接值
                SQLHelper.SetOpenDBTime(
                   Properties.Settings.Default.DictionaryMdcTime);
            }
            return dtThis;
        }

        /// <summary>
        /// 获取药品名称信息, 最近录入的药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetNewDictionaryMdc()
        {
            // Passes null as the parameter array because the query has no placeholders, and it
            // records no timing.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_NEW, null);
        }

        /// <summary>
        /// 获到药品表最大序号
        /// </summary>
        /// <returns></returns>
        public DataTable GetDictionaryMdcMaxNo()
        {
            // MaxNo is read from row 0 and is 0 for an empty table.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAX_NO, null);
        }



        /// <summary>
        /// 更新药品名称信息
        /// </summary>
        /// <returns></returns>
        public int Update(Model.DictionaryMdc dictionaryMdc)
        {            
            // The row is found by No; a No that matches nothing gives a count of 0.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(dictionaryMdc));
        }


        /// <summary>
        /// 插入药品名称信息
        /// </summary>
        /// <param name="dictionaryMdc"></param>
        /// <returns></returns>
        public int Insert(Model.DictionaryMdc dictionaryMdc)
        {            
            // No is written exactly as the caller set it, so this method does not generate a
            // value.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(dictionaryMdc));
        }

        /// <summary>
        /// 删除药品名称信息
        /// </summary>
        /// <param name="id">等删除的id</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Returns the affected count, which is 0 when no row has that No.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, id));
        }


        /// <summary>
        /// 通过汉语拼音码获取药品字典药数据
        /// </summary>
        /// <returns>获取药品字典药数据'{0}%'</returns>
        public DataTable GetDictionaryMdcByChsCode(string chsCode)
        {
            OleDbParameter oParaChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // This is a prefix match only: 'AM' finds ChsCode 'AMXL' but not 'XAM'. The same text
            // is also tried as a BarCode prefix.
            oParaChsCode.Value = chsCode + "%";

            OleDbParameter oParaBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar);
            oParaBarCode.Value = chsCode + "%";

            // ChsCode comes first and BarCode second, as in the WHERE clause of SQL_SELECT_CHS.
            // That query sorts shorter names first, so 'AB' comes before 'ABC'.
            OleDbParameter[] arrParams = { oParaChsCode, oParaBarCode };

            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHS, arrParams);
        }

        /// <summary>
        /// 通过通用码获取药品字典药数据
        /// </summary>
        /// <returns>获取药品字典药数据^$</returns>
        public DataTable GetDictionaryMdcByBarCode(string barCode)
        {
            OleDbParameter oParaBarCode = new OleDbParameter("@BarCode", OleDbType.VarChar);
            // A null barCode becomes DBNull, and BarCode = NULL is never true in SQL, so the
            // result is then empty.
            oParaBarCode.Value = (object)barCode ?? DBNull.Value;

            OleDbParameter[] arrParams = { oParaBarCode };

            return SQLHelper.ExecuteDataTable(SQL_SELECT_BARCODE, arrParams);
        }


    }
}
