/*
 * Reads and writes receipt lines in the InStorage table by pairing fixed SQL text with
 * OleDbParameter arrays and passing both to SQLHelper. Update, delete and existence checks find a
 * line by four columns: InStorageID, BarCode, Name and BatchNumber. Insert and both Update
 * overloads share GetParameterArr, and its order must match their column and SET order, because
 * OleDbCommand binds parameters by position, not by name. Most read methods turn code columns into
 * BaseInfo names through subqueries and return dates on 1753-01-01 as empty strings.
 * GetInStorage(id) also times its query, keeps Settings.Default.InStorageTime close to the
 * measured seconds and hands that value to SQLHelper.SetOpenDBTime.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL.Properties;
using System.Data.OleDb;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// 药品入库
    /// </summary>
    public class InStorageDAL
    {
        #region SQLCMD
        /// <summary>
        /// 根据InStorageID、条码、名称及批号修改原来的信息
        /// </summary>
        public int Update(InStorage inStorage,string inStorageID,string barCode,string name,string batchNumber)
        {
            // Unlike the other Update, this SET list also rewrites InStorageID, BarCode and Name.
            // The WHERE uses the caller's old values, so a line can be moved to a new key. The
            // placeholders run in this order: the 21 from GetParameterArr, in the SET list's
            // order, then the four Old values. That order matters because the binding is
            // positional.
            const string SQL_EDIT_EXIST = @"UPDATE  InStorage SET TypeCode=@TypeCode ,ChsCode=@ChsCode,Price=@Price,[Count]=@Count,Worker=@Worker,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,
                                              UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,SupplyFactoryCode=@SupplyFactoryCode,InDate=@InDate,DrugFormCode=@DrugFormCode,Location=@Location,SupervisionCode=@SupervisionCode,IDCode=@IDCode,
                                             InStorageID=@InStorageID , BarCode=@BarCode , Name=@Name
                                              WHERE (InStorageID=@OldInStorageID and BarCode=@OldBarCode AND Name=@OldName and BatchNumber=@OldBatchNumber)";
            // The shared array is copied into a list so that the four WHERE parameters can be
            // appended after it, which keeps them last as the SQL needs.
            List<OleDbParameter> parms = new List<OleDbParameter>(GetParameterArr(inStorage));
            OleDbParameter p27 = new OleDbParameter("@OldInStorageID", OleDbType.VarChar);
            // A null old value becomes an empty string. It then matches only rows whose column
            // holds an empty string, never NULL rows, and a key that matches nothing changes no
            // row.
            p27.Value = inStorageID ?? string.Empty;
            OleDbParameter p28 = new OleDbParameter("@OldBarCode", OleDbType.VarChar);
            p28.Value = barCode ?? string.Empty;
            OleDbParameter p29 = new OleDbParameter("@OldName", OleDbType.VarChar);
            p29.Value = name ?? string.Empty;
            OleDbParameter p30 = new OleDbParameter("@OldBatchNumber", OleDbType.VarChar);
            p30.Value = batchNumber ?? string.Empty;
            parms.Add(p27);
            parms.Add(p28);
            parms.Add(p29);
            parms.Add(p30);
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_EXIST, parms.ToArray());
        }
        /// <summary>
        /// 据入库记录ID删除
        /// </summary>
        public int Delete(string id)
        {
            // Removes every line of the receipt, whatever its barcode, name or batch. The
            // four-argument Delete removes a single line instead.
            const string SQL_DELETE_BYID = "DELETE from  InStorage WHERE (InStorageID=@InStorageID)";
            OleDbParameter p18 = new OleDbParameter("@InStorageID", OleDbType.VarChar);
            // A null id becomes an empty string, so only rows whose InStorageID is empty are
            // removed, not rows where it is NULL.
            p18.Value = id ?? string.Empty;
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BYID, new OleDbParameter[] { p18 });
        }
        /// <summary>
        /// 以入库编号为条件查询
        /// </summary>
        /// <param name="id">入库记录ID号</param>
        /// <returns>结果集</returns>
        public DataTable GetInStorageByID(string id)
        {
            // This reads InStorageHistory, not InStorage. Each BaseInfo subquery turns a code into
            // its Name for one NodeType and gives NULL when no BaseInfo row has that code. All
            // four dates, InDate included, pass through iif and format: a date on 1753-01-01 comes
            // back as an empty string and any other date as cstr text, so these columns are text.
            // InSum is Price times Count per row, and rows are sorted by Name.
            const string SQL_SELECT_INSTOREID = @"SELECT  (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorageHistory.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorageHistory.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorageHistory.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorageHistory.SupplyFactoryCode)) as SupplyFactory,
                                                         iif(format(InDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(InDate)) as InDate  ,
                                                         iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) as ProductionDate  ,
                                                         iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate  ,
                                                         iif(format(InStorageDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(InStorageDate)) as InStorageDate  ,
                                                        (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                        
                                                        BarCode,TypeCode ,ChsCode,Price,Count,Price*[Count] as InSum ,  Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,Worker,BatchNumber,Location,SupervisionCode,IDCode
                                                    FROM InStorageHistory  WHERE (InStorageID=@InStorageID) order by Name";
            OleDbParameter p18 = new OleDbParameter("@InStorageID", OleDbType.VarChar);
            p18.Value = id ?? string.Empty;
            return SQLHelper.ExecuteDataTable(SQL_SELECT_INSTOREID, p18);
        }
        /// <summary>
        /// 得到某一小类的最大条码
        /// </summary>
        public DataTable GetMaxSysBarCode(int length,string preHead)
        {
            // string.Format fills {0} with the int length, so only a number enters the SQL text.
            // The prefix goes in as a parameter.
            const string SQL_SELECT_MAX_SYS_CODE = @"select max(BarCode) as MaxCode  FROM InStorage where len(BarCode)={0} and BarCode like @PreHead";
            OleDbParameter p1 = new OleDbParameter("@PreHead", OleDbType.VarChar);
            // The appended % makes LIKE a prefix match. With preHead 0101 and length 8, the query
            // matches 01010001 and 01019999 but not the seven-character 0101001. MAX compares
            // text, and because all candidates have the same length, that order agrees with number
            // order for codes made only of digits, so 01019999 wins. With no match, the single row
            // holds NULL in MaxCode. A null preHead gives % alone, which matches every code of
            // that length.
            p1.Value = preHead + "%";
            return SQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_MAX_SYS_CODE, length), p1);
        }
        /// <summary>
        /// 以商品标识为条件查询
        /// </summary>
        /// <param name="id">入库记录ID号</param>
        /// <param name="chsCode">商品标识</param>
        /// <returns>结果集</returns>
        public DataTable GetInStorageByChsCode(string chsCode,string id)
        {
            // Matches lines of one receipt whose ChsCode or IDCode starts with the given text.
            // InDate comes back raw, while ProductionDate and EffectiveDate get the
            // 1753-01-01-to-empty conversion. Unlike GetInStorage(id), this query returns
            // InStorageID and no InSum. Sorting by len(Name) and then Name puts shorter names
            // first, so 'b' comes before 'ab', which comes before 'abc'.
            const string SQL_SELECT_CHSCODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorage.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorage.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorage.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorage.SupplyFactoryCode)) as SupplyFactory,
                                                         (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                       
                                                        InDate,iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,
                                                         BarCode,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,Worker,BatchNumber,InStorageID,Location,SupervisionCode,IDCode
                                                   FROM InStorage WHERE ( ChsCode like @ChsCode or IDCode like @IDCode)  and   InStorageID=@InStorageID order by     len(Name),Name";
            // Both LIKE parameters get the same prefix pattern, so one search text is tried
            // against both columns. A null chsCode becomes % and matches every line of the
            // receipt. The parameters are added in the SQL's placeholder order: ChsCode, IDCode,
            // then InStorageID.
            OleDbParameter p2 = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            p2.Value = chsCode + "%";
            OleDbParameter p24 = new OleDbParameter("@IDCode", OleDbType.VarChar);
            p24.Value = chsCode + "%";
            OleDbParameter p18 = new OleDbParameter("@InStorageID", OleDbType.VarChar);
            p18.Value = id ?? string.Empty;
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHSCODE, p2, p24, p18);
        }
        /// <summary>
        /// 取入库记录
        /// </summary>
        public DataTable GetInStorage(string id)
        {
            // Returns every line of one receipt with BaseInfo names, InSum and the same date
            // handling, sorted by TypeCode. It does not return InStorageID.
            const string SQL_SELECT_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorage.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorage.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorage.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorage.SupplyFactoryCode)) as SupplyFactory,
                                                         (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                       
                                                        InDate,iif( format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate,
                                                         BarCode,TypeCode ,ChsCode,Price,[Count],Price*[Count] as InSum,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,Worker,BatchNumber,Location,SupervisionCode,IDCode
                                                       FROM InStorage where InStorageID=@InStorageID order by TypeCode";

            // The last saved seconds value is handed to SQLHelper before the query runs.
            SQLHelper.SetOpenDBTime(Settings.Default.InStorageTime);
            // The two readings of DateTime.Now bracket only the ExecuteDataTable call, so the span
            // measures this query alone.
            DateTime startTime = DateTime.Now;

            OleDbParameter p18 = new OleDbParameter("@InStorageID", OleDbType.VarChar);
            p18.Value = id ?? string.Empty;
            DataTable tab = SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, p18);

            TimeSpan ts = DateTime.Now - startTime;

            // Convert.ToInt32 rounds to the nearest whole second, and halves go to the even
            // number: 2.4 s gives 2, 2.5 s gives 2 and 3.5 s gives 4.
            int time = Convert.ToInt32(ts.TotalSeconds); 

            // The saved value stays as it is while it lies between time and time+1, and is
            // replaced otherwise. With 5 saved and a 2.4 s query, time is 2 and 5 > 3, so 2 is
            // saved. With 2 saved and a 3.6 s query, time is 4 and 2 < 4, so 4 is saved. With 3
            // saved and a 2.2 s query, nothing changes.
            if (Settings.Default.InStorageTime < time | Settings.Default.InStorageTime > time+1)
            {
                Settings.Default.InStorageTime = time;
                // Save writes the new value back to the settings so that later runs start from it.
                // The next line hands it to SQLHelper at once instead of waiting for the next
                // call.
                Settings.Default.Save();
                SQLHelper.SetOpenDBTime(Settings.Default.InStorageTime);
            }
            return tab;
        }
        /// <summary>
        /// 取入库记录
        /// </summary>
        public DataTable GetInStorage(string typeCode, string id)
        {
            // Returns the lines of one receipt with one TypeCode, including both InSum and
            // InStorageID. There is no ORDER BY, so rows come back in whatever order the database
            // returns them.
            const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorage.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorage.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorage.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorage.SupplyFactoryCode)) as SupplyFactory,
                                                         (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                       
                                                        InDate ,iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif( format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate)) as EffectiveDate ,
                                                         BarCode,TypeCode ,ChsCode,Price,[Count],Price*[Count] as InSum,Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,Worker,BatchNumber,InStorageID,Location,SupervisionCode,IDCode
                                                   FROM InStorage WHERE TypeCode=@TypeCode and InStorageID=@InStorageID";
            // Sets SQLHelper's value from the saved seconds. Unlike the one-argument overload, it
            // neither times the query nor updates the setting.
            SQLHelper.SetOpenDBTime(Settings.Default.InStorageTime);
            OleDbParameter p = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            // typeCode goes in as given, without the null-to-empty step used for id.
            p.Value = typeCode;
            OleDbParameter p18 = new OleDbParameter("@InStorageID", OleDbType.VarChar);
            p18.Value = id ?? string.Empty;
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM, p, p18);
        }
        /// <summary>
        /// 取SQL语句参数集合
        /// </summary>
        private OleDbParameter[] GetParameterArr(InStorage inStorage)
        {
            // The order of the returned array decides binding, not the p-numbers in the names. It
            // matches the column list of Insert and the SET lists of both Updates, and it ends
            // with InStorageID, BarCode and Name. Adding or moving a field means changing this
            // array and all three SQL strings together.
            OleDbParameter p1 = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            p1.Value = inStorage.TypeCode;
            OleDbParameter p2 = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            p2.Value = inStorage.ChsCode;
            // Price is sent as a single-precision float and Count as a 32-bit integer. The three
            // dates below are sent as DBDate.
            OleDbParameter p3 = new OleDbParameter("@Price", OleDbType.Single);
            p3.Value = inStorage.Price;
            OleDbParameter p4 = new OleDbParameter("@Count", OleDbType.Integer);
            p4.Value = inStorage.Count;
            OleDbParameter p11 = new OleDbParameter("@Worker", OleDbType.VarChar, 20);
            p11.Value = inStorage.Worker;
            OleDbParameter p12 = new OleDbParameter("@BatchNumber", OleDbType.VarChar, 40);
            p12.Value = inStorage.BatchNumber;
            OleDbParameter p13 = new OleDbParameter("@ProductionDate", OleDbType.DBDate);
            p13.Value = inStorage.ProductionDate;
            OleDbParameter p14 = new OleDbParameter("@EffectiveDate", OleDbType.DBDate);
            p14.Value = inStorage.EffectiveDate;
            OleDbParameter p7 = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            p7.Value = inStorage.UnitCode;
            OleDbParameter p8 = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60);
            p8.Value = inStorage.LicenseTitle;
            OleDbParameter p9 = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            p9.Value = inStorage.Standards;
            OleDbParameter p15 = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            p15.Value = inStorage.ProductionFactoryCode;
            OleDbParameter p16 = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            p16.Value = inStorage.SupplyFactoryCode;
            OleDbParameter p17 = new OleDbParameter("@InDate", OleDbType.DBDate);
            p17.Value = inStorage.InDate;
            OleDbParameter p19 = new OleDbParameter("@DrugFormCode", OleDbType.VarChar, 8);
            p19.Value = inStorage.DrugFormCode;
            OleDbParameter p22 = new OleDbParameter("@Location", OleDbType.VarChar, 16);
            p22.Value = inStorage.Location;
            OleDbParameter p23 = new OleDbParameter("@SupervisionCode", OleDbType.VarChar, 30);
            p23.Value = inStorage.SupervisionCode;
            OleDbParameter p24 = new OleDbParameter("@IDCode", OleDbType.VarChar, 30);
            p24.Value = inStorage.IDCode;
            OleDbParameter p18 = new OleDbParameter("@InStorageID", OleDbType.VarChar, 20);
            p18.Value = inStorage.InStorageID;
            OleDbParameter p26 = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            p26.Value = inStorage.BarCode;
            OleDbParameter p21 = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            p21.Value = inStorage.Name;      
            // There are 21 parameters in all. Model values go in as they are, without the
            // null-to-empty step applied to key arguments elsewhere in this class.
            return new OleDbParameter[] {p1,p2,p3,p4,p11,p12,p13,p14,p7,p8,p9,p15,p16,p17,p19,p22,p23,p24,p18,p26,p21 };
        }
        /// <summary>
        /// 插入药品入库记录
        /// </summary>
        public int Insert(InStorage inStorage)
        {
            // Inserts one line with all 21 fields, in the same column order as GetParameterArr.
            // Nothing here checks for an existing line with the same InStorageID, BarCode, Name
            // and BatchNumber; IsExistName makes that check.
            const string SQL_INSERT = @"INSERT INTO InStorage(TypeCode ,ChsCode,Price,[Count],Worker,BatchNumber,ProductionDate,EffectiveDate,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,InDate,DrugFormCode,Location,SupervisionCode,IDCode,InStorageID,BarCode,Name)
                                                                VALUES(@TypeCode ,@ChsCode,@Price,@Count,@Worker,@BatchNumber,@ProductionDate,@EffectiveDate,@UnitCode,@LicenseTitle,@Standards,@ProductionFactoryCode,@SupplyFactoryCode,@InDate,@DrugFormCode,@Location,@SupervisionCode,@IDCode,@InStorageID,@BarCode,@Name)";
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParameterArr(inStorage));
        }
        /// <summary>
        /// 修改药品入库记录
        /// </summary>
        public int Update(InStorage inStorage)
        {
            // InStorageID, BarCode, Name and BatchNumber act as the key here and cannot be changed
            // by this method. The other Update is needed to change them. Other batches of the
            // same barcode and name in a receipt are left as they are.
            const string SQL_EDIT = @"UPDATE  InStorage SET TypeCode=@TypeCode ,ChsCode=@ChsCode,Price=@Price,[Count]=@Count,Worker=@Worker,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,
                                              UnitCode=@UnitCode,LicenseTitle=@LicenseTitle,Standards=@Standards,ProductionFactoryCode=@ProductionFactoryCode,SupplyFactoryCode=@SupplyFactoryCode,InDate=@InDate,DrugFormCode=@DrugFormCode,Location=@Location,SupervisionCode=@SupervisionCode,IDCode=@IDCode
                                              WHERE (InStorageID=@InStorageID and BarCode=@BarCode AND Name=@Name and BatchNumber=@KeyBatchNumber)";
            // The list holds 21 parameters. The 18 SET placeholders take the first 18 by position,
            // and the WHERE's InStorageID, BarCode and Name take the next three, which is why
            // GetParameterArr ends with those fields.
            List<OleDbParameter> parms = new List<OleDbParameter>(GetParameterArr(inStorage));
            // A second copy of BatchNumber is appended for the last WHERE placeholder, because
            // positional binding cannot reuse the earlier @BatchNumber. Since BatchNumber is both
            // set to and matched against the same value, the batch number stays as it is.
            OleDbParameter pKeyBatch = new OleDbParameter("@KeyBatchNumber", OleDbType.VarChar, 40);
            pKeyBatch.Value = inStorage.BatchNumber;
            parms.Add(pKeyBatch);
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, parms.ToArray());
        }
        /// <summary>
        ///删除所有入库记录
        /// </summary>
        public int Delete()
        {
            // There is no WHERE clause, so every row of InStorage from every receipt is deleted.
            // string.Format with no arguments returns the text as it is.
            string SQL_DELETE = string.Format("delete  from   InStorage");
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }
        /// <summary> 
        /// 删除一条入库记录
        /// </summary>
        public int Delete(string barCode, string name, string id,string batchNumber)
        {
            // Removes lines that match all four columns. If several rows share that key, all of
            // them go; if none matches, nothing is removed.
            const string SQL_DELETE_ID = "delete  from   InStorage WHERE (BarCode=@BarCode AND Name=@Name and InStorageID=@InStorageID and BatchNumber=@BatchNumber)";
            OleDbParameter p26 = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            // barCode and name go in as given, while id and batchNumber become empty strings when
            // null.
            p26.Value = barCode;
            OleDbParameter p21 = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            p21.Value = name;
            OleDbParameter p18 = new OleDbParameter("@InStorageID", OleDbType.VarChar);
            p18.Value = id ?? string.Empty;
            OleDbParameter p12 = new OleDbParameter("@BatchNumber", OleDbType.VarChar);
            p12.Value = batchNumber ?? string.Empty;
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, new OleDbParameter[] {p26,p21,p18,p12 });
        }
        /// <summary>
        /// 条码、商品名是否存在
        /// </summary>
        public bool IsExistName(string barCode,string name, string id,string batchNumber)
        {
            // Uses the same four-column match as the Delete above. SELECT * loads whole rows only
            // so they can be counted.
            const string SQL_SELECT_NAME = "SELECT * FROM InStorage  WHERE (BarCode=@BarCode AND Name=@Name and InStorageID=@InStorageID and BatchNumber=@BatchNumber)";
            OleDbParameter p26 = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            p26.Value =barCode;
            OleDbParameter p21 = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            p21.Value = name;
            OleDbParameter p18 = new OleDbParameter("@InStorageID", OleDbType.VarChar);
            p18.Value = id ?? string.Empty;
            OleDbParameter p12 = new OleDbParameter("@BatchNumber", OleDbType.VarChar);
            p12.Value = batchNumber ?? string.Empty;
            DataTable tab = SQLHelper.ExecuteDataTable(SQL_SELECT_NAME, p26, p21, p18, p12);
            // Any count above zero returns true, so duplicate keys still give true.
            return tab.Rows.Count > 0;
        }
        /// <summary>
        /// 以条码为条件查询
        /// </summary>
        public DataTable GetInStorageByBarCode(string barCode,string id)
        {
            
            // Matches BarCode exactly within one receipt, so several batches of one barcode give
            // several rows. The query returns neither InSum nor InStorageID and has no ORDER BY.
            const string SQL_SELECT_BARCODE = @"SELECT (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=InStorage.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=InStorage.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InStorage.ProductionFactoryCode)) as ProductionFactory,
                                                       (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=InStorage.SupplyFactoryCode)) as SupplyFactory,
                                                         (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=DrugFormCode)) as DrugForm,DrugFormCode,                                                        
                                                        InDate ,iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(ProductionDate)) as ProductionDate  , iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01','' ,cstr(EffectiveDate)) as EffectiveDate ,
                                                         BarCode,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,LicenseTitle,Standards,ProductionFactoryCode,SupplyFactoryCode,Worker,BatchNumber,Location,SupervisionCode,IDCode
                                                   FROM InStorage WHERE BarCode=@BarCode   and InStorageID=@InStorageID";
            OleDbParameter p26 = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            p26.Value = barCode;
            OleDbParameter p18 = new OleDbParameter("@InStorageID", OleDbType.VarChar);
            p18.Value = id ?? string.Empty;
            return SQLHelper.ExecuteDataTable(SQL_SELECT_BARCODE, p26, p18);
        }
        /// <summary>
        /// 以条码查询入库记录
        /// </summary>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            // Searches every receipt, not just one, and returns the raw InStorage columns with no
            // BaseInfo names or date conversion.
            const string SQL_SELECT_BARCODE = "SELECT * FROM InStorage  WHERE (BarCode=@BarCode)";
            OleDbParameter p26 = new OleDbParameter("@BarCode", OleDbType.VarChar);
            // A null barCode is sent as an empty string, which matches only rows whose BarCode is
            // empty.
            p26.Value = barCode ?? string.Empty;
            return SQLHelper.ExecuteDataTable(SQL_SELECT_BARCODE, p26);
        }
        #endregion
    }
}
