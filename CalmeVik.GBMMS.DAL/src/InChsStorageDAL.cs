/*
 * Reads and writes rows of the InChsStorage table, grouped by InStorageID, through the shared
 * SQLHelper with OleDb parameters. The select queries turn each stored code into its BaseInfo name
 * and turn missing or 1753-01-01 dates into empty strings. Every write reuses the one parameter
 * array built by GetParameterArr. OleDb binds parameters by position rather than by name, so each
 * array is built in the exact order its placeholders appear in the matching SQL text.
 * GetInChsStorage(string) also times its query and stores the measured seconds in application
 * settings for the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.DBUtility;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.DAL
{
    /// <summary>
    /// Has no fields: every method builds fresh parameters and calls the static SQLHelper, so an
    /// instance carries nothing between calls.
    /// </summary>
    public class InChsStorageDAL
    {

        /// <summary>
        /// Removes every row of one InStorageID in a single statement; used by Delete(string).
        /// </summary>
        private const string SQL_DELETE_BYID = "DELETE from InChsStorage WHERE (InStorageID=@InStorageID)";
        /// <summary>
        /// Lists all rows of one InStorageID sorted by TypeCode. Each code column becomes a Name
        /// from BaseInfo through a correlated subquery with a fixed MdsType/NodeType pair, so a
        /// code with no match yields null, and each subquery must return at most one row. InSum is
        /// Price times Count, e.g. 2.5 times 4 gives 10. A null ProductionDate or EffectiveDate, or
        /// one equal to 1753-01-01, comes back as an empty string; any other date comes back as its
        /// cstr text.
        /// </summary>
        private const string SQL_SELECT_ALL = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorage.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorage.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorage.ProductionAreaCode)) as ProductionArea,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorage.SupplyFactoryCode)) as SupplyFactory,
                                                         InDate ,Price*[Count] as InSum,
                                                          BatchNumber,ProductionFactoryCode,
                                                                  iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate,  
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InChsStorage.ProductionFactoryCode)) as ProductionFactory,
                                                         ChsMdcID,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,Worker,Location
                                                       FROM InChsStorage where InStorageID=@InStorageID order by TypeCode";

        /// <summary>
        /// 查询表(String typeCode)
        /// </summary>
        private const string SQL_SELECT_ITEM = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorage.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorage.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorage.ProductionAreaCode)) as ProductionArea,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorage.SupplyFactoryCode)) as SupplyFactory,
                                                         InDate ,Price*[Count] as InSum,
                                                          BatchNumber,ProductionFactoryCode,
                                                                  iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate,                                                       
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InChsStorage.ProductionFactoryCode)) as ProductionFactory,
                                                         ChsMdcID,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,Worker,Location
                                                   FROM InChsStorage WHERE TypeCode=@TypeCode and InStorageID=@InStorageID";

        /// <summary>
        /// 编辑存在的药品
        /// </summary>
        private const string SQL_EDIT_EXIST = @"UPDATE  InChsStorage SET TypeCode=@TypeCode ,ChsCode=@ChsCode,Price=@Price,[Count]=@Count,Worker=@Worker,
                                              UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,SupplyFactoryCode=@SupplyFactoryCode,InDate=@InDate,
                                                BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,ProductionFactoryCode=@ProductionFactoryCode,Location=@Location,
                                              InStorageID=@InStorageID, ChsMdcID=@ChsMdcID, Name=@Name
                                              WHERE (InStorageID=@OldInStorageID and ChsMdcID=@OldChsMdcID AND Name=@OldName)";
        /// <summary>
        /// Updates every column except the three key columns and finds the row by InStorageID,
        /// ChsMdcID and Name. Their placeholders come last, matching the tail of GetParameterArr.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  InChsStorage SET TypeCode=@TypeCode ,ChsCode=@ChsCode,Price=@Price,[Count]=@Count,Worker=@Worker,
                                              UnitCode=@UnitCode,Standards=@Standards,ProductionAreaCode=@ProductionAreaCode,SupplyFactoryCode=@SupplyFactoryCode,InDate=@InDate
                                                ,BatchNumber=@BatchNumber,ProductionDate=@ProductionDate,EffectiveDate=@EffectiveDate,ProductionFactoryCode=@ProductionFactoryCode,Location=@Location
                                              WHERE (InStorageID=@InStorageID and ChsMdcID=@ChsMdcID AND Name=@Name)";
        /// <summary>
        /// 插入表
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO InChsStorage(TypeCode ,ChsCode,Price,[Count],Worker,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,InDate,BatchNumber,ProductionDate,EffectiveDate,ProductionFactoryCode,Location,InStorageID,ChsMdcID,Name)
                                                                VALUES(@TypeCode ,@ChsCode,@Price,@Count,@Worker,@UnitCode,@Standards,@ProductionAreaCode,@SupplyFactoryCode,@InDate,@BatchNumber,@ProductionDate,@EffectiveDate,@ProductionFactoryCode,@Location,@InStorageID,@ChsMdcID,@Name)";

        /// <summary>
        /// 删除指定的药品id(string id,string name)
        /// </summary>
        private const string SQL_DELETE_ID = "delete  from  InChsStorage WHERE (ChsMdcID=@ChsMdcID AND Name=@Name and InStorageID=@InStorageID)";
        /// <summary>
        /// 查询指定的药品id( string id,string name)
        /// </summary>
        private const string SQL_SELECT_NAME = "SELECT * FROM InChsStorage  WHERE (ChsMdcID=@ChsMdcID AND Name=@Name and InStorageID=@InStorageID)";
        /// <summary>
        /// 删除表
        /// </summary>
        private const string SQL_DELETE = "delete  from  InChsStorage";
       
        /// <summary>
        /// Does a prefix search on ChsCode within one InStorageID; the caller appends the %
        /// wildcard. Sorting by len(Name) and then Name puts shorter names first, so 'AB' comes
        /// before 'AAA'. Unlike the by-storage queries it has no InSum column.
        /// </summary>
        private const string SQL_SELECT_CHSCODE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorage.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorage.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorage.ProductionAreaCode)) as ProductionArea,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorage.SupplyFactoryCode)) as SupplyFactory,
                                                         InDate ,  BatchNumber,ProductionFactoryCode,
                                                                  iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate,                                                        
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InChsStorage.ProductionFactoryCode)) as ProductionFactory,
                                                         ChsMdcID,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,Worker,Location
                                                   FROM InChsStorage WHERE ChsCode like @ChsCode and InStorageID=@InStorageID order by     len(Name),Name";

        /// <summary>
        /// Looks up rows by exact ChsMdcID across all InStorageIDs. It shapes names and dates the
        /// same way as the other selects and has no InSum.
        /// </summary>
        private const string SQL_SELECT_BARCODE = @"SELECT (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=InChsStorage.TypeCode)) as Type,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=InChsStorage.UnitCode)) as Unit,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=InChsStorage.ProductionAreaCode)) as ProductionArea,
                                                       (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=InChsStorage.SupplyFactoryCode)) as SupplyFactory,
                                                         InDate ,  BatchNumber,ProductionFactoryCode,
                                                                  iif (ProductionDate is null,'',   iif(format(ProductionDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(ProductionDate)) )as ProductionDate  ,
                                                         iif (EffectiveDate is null,'',  iif(format(EffectiveDate,'YYYY-MM-DD')='1753-01-01' ,'' ,cstr(EffectiveDate))) as EffectiveDate,                                                 
                                                          (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=InChsStorage.ProductionFactoryCode)) as ProductionFactory,
                                                         ChsMdcID,TypeCode ,ChsCode,Price,[Count],Name,UnitCode,Standards,ProductionAreaCode,SupplyFactoryCode,Worker,Location
                                                   FROM InChsStorage WHERE ChsMdcID=@ChsMdcID";
        /// <summary>
        /// Returns one row with the column MaxID, the largest ChsMdcID matching the LIKE pattern.
        /// Max compares text, so of P09 and P10 it gives P10, but of P9 and P10 it gives P9. With
        /// no match the aggregate still returns one row, whose MaxID is null.
        /// </summary>
        private const string SQL_SELECT_MAXID = "SELECT Max(ChsMdcID)   as MaxID     FROM InChsStorage where ChsMdcID like @ChsMdcID ";


        /// <summary>
        /// 删除一张表
        /// </summary>
        /// <returns></returns>
        public int  Delete(string id)
        { 
            OleDbParameter paraInStorageID = new OleDbParameter("@InStorageID", OleDbType.VarChar, 20);
            // A null id becomes an empty string, so the statement deletes only rows whose
            // InStorageID is empty.
            paraInStorageID.Value = id ?? string.Empty;
            OleDbParameter[] paramArr = { paraInStorageID };
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_BYID, paramArr);
        }


        /// <summary>
        /// 条码编码
        /// </summary>
        /// <returns></returns>
        public DataTable GetInChsStorageByID(string id)
        {
            // The id is bound as given and matched exactly, with no wildcard appended.
            OleDbParameter paraChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            paraChsMdcID.Value = id;
            OleDbParameter[] paramArr = { paraChsMdcID };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_BARCODE, paramArr);
        }
        /// <summary>
        /// 药品编码
        /// </summary>
        public DataTable GetInChsStorageByCode(string chsCode,string id)
        {
            OleDbParameter paraChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // Appending % makes this a prefix match: chsCode 'A1' matches 'A1', 'A10' and 'A1X'. A
            // null or empty chsCode becomes '%' and matches every code in the storage.
            paraChsCode.Value = chsCode + "%";
            OleDbParameter paraInStorageID = new OleDbParameter("@InStorageID", OleDbType.VarChar, 20);
            paraInStorageID.Value = id ?? string.Empty;
            // Order matters: ChsCode comes before InStorageID in the WHERE clause.
            OleDbParameter[] paramArr = { paraChsCode, paraInStorageID };
            return SQLHelper.ExecuteDataTable(SQL_SELECT_CHSCODE, paramArr);
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="inChsStorage"></param>
        /// <returns></returns>
        public int Update(InChsStorage inChsStorage,string inStorageID,string  id,string name)
        { 
            // Copies the 18 parameters of GetParameterArr, whose last three supply the new
            // InStorageID, ChsMdcID and Name for the SET list. The old key values are appended
            // after them because the WHERE clause comes last in SQL_EDIT_EXIST. This lets an edit
            // move a row to another storage ID or give it a new ID or name.
            List<OleDbParameter> paramList = new List<OleDbParameter>(GetParameterArr(inChsStorage));
            OleDbParameter paraOldInStorageID = new OleDbParameter("@OldInStorageID", OleDbType.VarChar, 20);
            // Null old keys become empty strings, so a null matches only rows whose stored value
            // is empty.
            paraOldInStorageID.Value = inStorageID ?? string.Empty;
            OleDbParameter paraOldChsMdcID = new OleDbParameter("@OldChsMdcID", OleDbType.VarChar, 30);
            paraOldChsMdcID.Value = id ?? string.Empty;
            OleDbParameter paraOldName = new OleDbParameter("@OldName", OleDbType.VarChar, 40);
            paraOldName.Value = name ?? string.Empty;
            paramList.Add(paraOldInStorageID);
            paramList.Add(paraOldChsMdcID);
            paramList.Add(paraOldName);
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_EXIST, paramList.ToArray());
        }

        /// <summary>
        /// 查询表
        /// </summary>
        /// <returns></returns>
        public DataTable GetInChsStorage(string id)
        {
            // Passes the seconds recorded by the previous call to SQLHelper.SetOpenDBTime before
            // the query runs.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.InChsStorageTime);
            OleDbParameter paraInStorageID = new OleDbParameter("@InStorageID", OleDbType.VarChar, 20);
            paraInStorageID.Value = id ?? string.Empty;
            OleDbParameter[] paraArr = { paraInStorageID };
            // Times the query with wall-clock DateTime.Now readings taken just before and after
            // it.
            System.DateTime d1 = System.DateTime.Now;
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_ALL, paraArr);
            System.DateTime d2 = System.DateTime.Now;
            System.TimeSpan d3 = d2 - d1;
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.4 s gives 2,
            // 2.5 s gives 2 and 2.6 s gives 3.
            int tmpTime = Convert.ToInt32(d3.TotalSeconds);
            // Keeps the stored value while it lies between the measured seconds and one more;
            // otherwise replaces it. With a stored 5 and a measured 2, the check 5 > 3 is true, so
            // 2 is saved. With a stored 3 and a measured 2, nothing changes.
            if (Properties.Settings.Default.InChsStorageTime < tmpTime || Properties.Settings.Default.InChsStorageTime > (tmpTime + 1))
            {
                Properties.Settings.Default.InChsStorageTime = tmpTime;
                // Assigning the setting makes it user-scoped, and Save persists it so later runs
                // start from the new value.
                Properties.Settings.Default.Save();

                // Re-applies the corrected value at once so later queries in this run use it.
                SQLHelper.SetOpenDBTime(Properties.Settings.Default.InChsStorageTime);
            }
            return dt;

        }

        public DataTable GetInChsStorage(string typeCode, string id)
        {
            // Uses the stored seconds but, unlike the overload above, never measures or updates
            // them.
            SQLHelper.SetOpenDBTime(Properties.Settings.Default.InChsStorageTime);
            OleDbParameter paraTypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            // TypeCode is matched exactly and bound before InStorageID, as in SQL_SELECT_ITEM; a
            // null id becomes an empty string.
            paraTypeCode.Value = typeCode;
            OleDbParameter paraInStorageID = new OleDbParameter("@InStorageID", OleDbType.VarChar, 20);
            paraInStorageID.Value = id ?? string.Empty;
            OleDbParameter[] paraArr = { paraTypeCode, paraInStorageID };
            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_ITEM, paraArr);
          
            return dt;
        }
        /// <summary>
        /// Builds the parameters shared by Insert and both Update overloads. The array order, not
        /// the order of construction, decides binding. It matches the column list of SQL_INSERT and
        /// the SET-then-WHERE order of SQL_EDIT, and forms the first 18 placeholders of
        /// SQL_EDIT_EXIST. Reordering the array or one of those SQL texts without the other would
        /// put values into the wrong columns.
        /// </summary>
        private OleDbParameter[] GetParameterArr(InChsStorage inChsStorage)
        {
            OleDbParameter paraTypeCode = new OleDbParameter("@TypeCode", OleDbType.VarChar, 8);
            paraTypeCode.Value = inChsStorage.TypeCode;
            OleDbParameter paraChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 20);
            paraChsCode.Value = inChsStorage.ChsCode;
            // Price and Count are sent as single-precision floats.
            OleDbParameter paraPrice = new OleDbParameter("@Price", OleDbType.Single);
            paraPrice.Value = inChsStorage.Price;
            OleDbParameter paraCount = new OleDbParameter("@Count", OleDbType.Single);
            paraCount.Value = inChsStorage.Count;
            OleDbParameter paraName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paraName.Value = inChsStorage.Name;
            OleDbParameter paraUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            paraUnitCode.Value = inChsStorage.UnitCode;
            OleDbParameter paraStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            paraStandards.Value = inChsStorage.Standards;
            OleDbParameter paraProductionAreaCode = new OleDbParameter("@ProductionAreaCode", OleDbType.VarChar, 8);
            paraProductionAreaCode.Value = inChsStorage.ProductionAreaCode;
            OleDbParameter paraSupplyFactoryCode = new OleDbParameter("@SupplyFactoryCode", OleDbType.VarChar, 8);
            paraSupplyFactoryCode.Value = inChsStorage.SupplyFactoryCode;
            // DBDate carries only year, month and day.
            OleDbParameter paraInDate = new OleDbParameter("@InDate", OleDbType.DBDate);
            paraInDate.Value = inChsStorage.InDate;


            OleDbParameter paraChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            paraChsMdcID.Value = inChsStorage.ChsMdcID;
            OleDbParameter paraWorker = new OleDbParameter("@Worker", OleDbType.VarChar, 20);
            paraWorker.Value = inChsStorage.Worker;
            OleDbParameter paraInStorageID = new OleDbParameter("@InStorageID", OleDbType.VarChar, 20);
            paraInStorageID.Value = inChsStorage.InStorageID;

            OleDbParameter paraBatchNumber = new OleDbParameter("@BatchNumber", OleDbType.VarChar, 40);
            paraBatchNumber.Value = inChsStorage.BatchNumber;
            OleDbParameter paraProductionDate = new OleDbParameter("@ProductionDate", OleDbType.DBDate);
            paraProductionDate.Value = inChsStorage.ProductionDate;
            OleDbParameter paraEffectiveDate = new OleDbParameter("@EffectiveDate", OleDbType.DBDate);
            paraEffectiveDate.Value = inChsStorage.EffectiveDate;
            OleDbParameter paraProductionFactoryCode = new OleDbParameter("@ProductionFactoryCode", OleDbType.VarChar, 8);
            paraProductionFactoryCode.Value = inChsStorage.ProductionFactoryCode;
            OleDbParameter paraLocation = new OleDbParameter("@Location", OleDbType.VarChar, 16);
            paraLocation.Value = inChsStorage.Location;


            // InStorageID, ChsMdcID and Name sit last because SQL_EDIT uses them in its WHERE
            // clause and SQL_EDIT_EXIST sets them at the end of its SET list.
            OleDbParameter[] paramArr = { paraTypeCode, paraChsCode, paraPrice, paraCount, paraWorker,
                                          paraUnitCode,paraStandards,paraProductionAreaCode,paraSupplyFactoryCode,paraInDate,paraBatchNumber,
                                           paraProductionDate,paraEffectiveDate,paraProductionFactoryCode,paraLocation,
                paraInStorageID,paraChsMdcID,paraName
                                        };

            return paramArr;
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="inChsStorage"></param>
        /// <returns></returns>
        public int Insert(InChsStorage inChsStorage) 
        { 
            // Inserts one row with all 18 columns, taking InStorageID, ChsMdcID and Name from the
            // object itself.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParameterArr(inChsStorage));
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="inChsStorage"></param>
        /// <returns></returns>
        public int Update(InChsStorage inChsStorage)
        {
            // Updates the row whose InStorageID, ChsMdcID and Name equal the object's; those three
            // keys stay unchanged, which is what the four-argument Update is for. If no row
            // matches, nothing is updated.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParameterArr(inChsStorage));
            
        }
        /// <summary>
        /// 完全删除
        /// </summary>
        /// <returns></returns>
        public int Delete()
        { 
            // Removes every row in InChsStorage regardless of InStorageID, with no parameters.
            return SQLHelper.ExecuteNonQuery(CommandType.Text,SQL_DELETE,null);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="idNo"></param>
        /// <returns></returns>
        public int Delete( string id, string name, string idNo)
        {
            OleDbParameter paraChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            paraChsMdcID.Value = id;

            OleDbParameter paraName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paraName.Value = name;

            OleDbParameter paraInStorageID = new OleDbParameter("@InStorageID", OleDbType.VarChar, 20);
            // Only idNo is null-coalesced. All three values must match for a row to be deleted,
            // and the array follows the WHERE order ChsMdcID, Name, InStorageID.
            paraInStorageID.Value = idNo ?? string.Empty;

            OleDbParameter[] parasR = { paraChsMdcID, paraName, paraInStorageID };

            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, parasR);


        }
        /// <summary>
        /// 查询指定的药品
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="idNo"></param>
        /// <returns></returns>
        public bool IsExistName(string id,string name,string  idNo)
        {
            OleDbParameter paraChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar, 30);
            paraChsMdcID.Value = id;

            OleDbParameter paraName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            paraName.Value = name;

            OleDbParameter paraInStorageID = new OleDbParameter("@InStorageID", OleDbType.VarChar, 20);
            paraInStorageID.Value = idNo ?? string.Empty;

            OleDbParameter[] parasR = { paraChsMdcID, paraName, paraInStorageID };

            DataTable dt = SQLHelper.ExecuteDataTable(SQL_SELECT_NAME, parasR);

            // True when at least one row has this ChsMdcID, Name and InStorageID together; the
            // same ChsMdcID under another name or storage ID does not count.
            return dt.Rows.Count > 0;

        }
        /// <summary>
        /// 查询最大id
        /// </summary>
        /// <param name="preHead"></param>
        /// <returns></returns>
        public DataTable GetMaxID(string preHead)
        {
            OleDbParameter paraChsMdcID = new OleDbParameter("@ChsMdcID", OleDbType.VarChar);
            // A null or empty preHead gives '%', which matches every ChsMdcID.
            paraChsMdcID.Value = preHead + "%";
            OleDbParameter[] paramArr = { paraChsMdcID };
            // The result is the single-row table; MaxID is DBNull in it when nothing matches the
            // prefix.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_MAXID, paramArr);
        }
    }
}
