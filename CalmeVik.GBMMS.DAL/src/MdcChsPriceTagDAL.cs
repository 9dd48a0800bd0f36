/*
 * Maintains price tag rows in MdcChsPriceTag and builds the price tag report from batch and item
 * data. Insert and Update share one parameter array from GetParamArr, whose order fits both
 * statements; reads and single-row deletes go through CreateParam. The two report methods fill the
 * {0} slot of SQL_PRICE_REPORT with either an ID condition or nothing. Report columns come back
 * under the aliases written in that query.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DBUtility;
namespace CalmeVik.GBMMS.DAL
{
    public class MdcChsPriceTagDAL
    {
        /// <summary>
        /// The column list ends with ID so that it lines up with GetParamArr, where ID is also
        /// last. The same array fits SQL_EDIT, whose last placeholder is the ID in the WHERE
        /// clause.
        /// </summary>
        const string SQL_INSERT = "INSERT INTO MdcChsPriceTag(Type,Name,Standards  ,ProductionArea,Unit  ,OutPrice , InStorageDate,ID )\r\n                                                                VALUES(@Type,@Name,@Standards  ,@ProductionArea  ,@Unit  ,@OutPrice,@InStorageDate,@ID)";
        const string SQL_EDIT = "UPDATE  MdcChsPriceTag SET Type=@Type,Name=@Name,Standards =@Standards ,ProductionArea=@ProductionArea    ,Unit=@Unit  ,OutPrice=@OutPrice ,InStorageDate=@InStorageDate WHERE  ID=@ID";
        const string SQL_DELETE = "delete  from MdcChsPriceTag where ID=@ID";
        const string SQL_DELETE_ALL = "delete  from MdcChsPriceTag";
        const string SQL_SELECT = "select *  from MdcChsPriceTag";
        const string SQL_SELECT_ID = "select *  from MdcChsPriceTag where ID=@ID";
        public DataTable GetMdcChsPriceTagReport(string id)
        {

            return SQLHelper.ExecuteDataTable(string.Format(SQL_PRICE_REPORT, " and MdcChsPriceTag.ID=@ID"), new OleDbParameter[] { CreateParam("@ID", id) });
        }
        /// <summary>
        /// 生成价格签报销数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsPriceTagReport()
        { 
            // An empty string for {0} leaves only the join conditions, so every tag that matches a
            // batch is reported.
            return SQLHelper.ExecuteDataTable(string.Format(SQL_PRICE_REPORT, ""));
        }
        /// <summary>
        /// Temp is a derived table of every MdcChsBatch row left-joined to MdcChsRoom on ID, so a
        /// batch without a room row still appears, with null item columns. The name columns are
        /// BaseInfo lookups by MdsType, NodeType and Code. A tag is listed only when both its ID
        /// and its InStorageDate equal the batch's ID and InStorageDate; a tag whose date differs
        /// yields no row.
        /// </summary>
        const string SQL_PRICE_REPORT = "select Temp.* from MdcChsPriceTag, \r\n                                                         ( select \r\n                                                              (select Name from BaseInfo Where (MdsType='Z' and NodeType='FL' and Code=MdcChsRoom.TypeCode)) as 分类,\r\n                                                              (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=MdcChsRoom.UnitCode)) as 单位,\r\n                                                              (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcChsRoom.ProductionFactoryCode)) as 生产厂商,\r\n                                                             (select Name from BaseInfo Where (MdsType='Z' and NodeType='CD' and Code=MdcChsRoom.ProductionAreaCode)) as 产地,\r\n                                                            \r\n                                                              MdcChsRoom.Name as 名称 ,MdcChsRoom.Standards as 规格,MdcChsRoom.IsFraction as 是否参与积分,MdcChsRoom.IsDiscount as 是否折扣,MdcChsRoom.Discount  as 折扣,\r\n                                                             (select Name from BaseInfo Where (MdsType='Z' and NodeType='GY' and Code=MdcChsBatch.SupplyFactoryCode)) as 供应厂商,\r\n                                                              ProductionDate as 生产日期  , \r\n                                                             EffectiveDate as 有效日期 , \r\n                                                               OutPrice as 售价,BatchNumber as 批号,MdcChsBatch.ID as ID ,MdcChsBatch.InStorageDate as 入库时间\r\n                                                        from MdcChsBatch left join  MdcChsRoom  on MdcChsBatch.ID = MdcChsRoom.ID) as Temp  \r\n                                                        where  MdcChsPriceTag.ID=Temp.ID and  MdcChsPriceTag.InStorageDate=Temp.入库时间 {0}";

        /// <summary>
        /// Builds a text parameter of unbounded size; null is replaced by an empty string.
        /// </summary>
        private static OleDbParameter CreateParam(string name, string value)
        {
            OleDbParameter param = new OleDbParameter(name, OleDbType.VarChar);
            param.Value = value ?? string.Empty;
            return param;
        }
        /// <summary>
        /// Builds eight parameters in the positional order of SQL_INSERT and SQL_EDIT, ending with
        /// ID. OutPrice is sent as a single-precision float. InStorageDate must equal the batch's
        /// InStorageDate exactly, time included, for the tag to appear in the report.
        /// </summary>
        private OleDbParameter[] GetParamArr(MdcChsPriceTag mdcPrice)
        {
            OleDbParameter pType = new OleDbParameter("@Type", OleDbType.VarChar, 30);
            pType.Value = mdcPrice.Type;
            OleDbParameter pName = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            pName.Value = mdcPrice.Name;
            OleDbParameter pStandards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            pStandards.Value = mdcPrice.Standards;
            OleDbParameter pProductionArea = new OleDbParameter("@ProductionArea", OleDbType.VarChar, 60);
            pProductionArea.Value = mdcPrice.ProductionArea;
            OleDbParameter pUnit = new OleDbParameter("@Unit", OleDbType.VarChar, 10);
            pUnit.Value = mdcPrice.Unit;
            OleDbParameter pOutPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
            pOutPrice.Value = mdcPrice.OutPrice;
            OleDbParameter pInstorageDate = new OleDbParameter("@InStorageDate", OleDbType.Date);
            pInstorageDate.Value = mdcPrice.InStorageDate;
            OleDbParameter pID = new OleDbParameter("@ID", OleDbType.VarChar, 30);
            pID.Value = mdcPrice.ID;
            return new OleDbParameter[] { pType, pName, pStandards, pProductionArea, pUnit, pOutPrice, pInstorageDate, pID };

        }
        /// <summary>
        /// 插入一行新的价签数据
        /// </summary>
        /// <param name="mdcPrice">价签对象</param>
        /// <returns>-1异常,diy错误ID,int前插入行数</returns>
        public int Insert(MdcChsPriceTag mdcPrice)
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcPrice));
        }
        /// <summary>
        /// 修改价签表数据
        /// </summary>
        /// <param name="mdcPrice">价签对象</param>
        /// <returns>-1异常,否则更新行数</returns>
        public int Update(MdcChsPriceTag mdcPrice)
        {

            // Overwrites every column from the object, matching rows by ID only.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcPrice));
        }
        /// <summary>
        /// 清空MdcChsPriceTag表中数据
        /// </summary>
        /// <returns>-1异常,否则删除行数</returns>
        public int Delete()
        {
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL);
        }
        /// <summary>
        /// 清空MdcChsPriceTag其中id的行的数据
        /// </summary>
        /// <param name="id">唯一id</param>
        /// <returns>-1异常,否则删除行数</returns>
        public int Delete(string id)
        {
            // Deletes by ID alone, so every tag with that ID is removed whatever its
            // InStorageDate.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, new OleDbParameter[] { CreateParam("@ID", id) });
        }
        /// <summary>
        /// 查询MdcChsPriceTag其中id的一行的数据
        /// </summary>
        /// <param name="id">唯一id</param>
        /// <returns>数据集</returns>
        public DataTable GetMdcPriceTag(string id)
        {
            // Returns the plain table columns only; the joined names come from
            // GetMdcChsPriceTagReport.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { CreateParam("@ID", id) });
        }
        /// <summary>
        /// 查询MdcChsPriceTag的数据
        /// </summary>
        /// <returns>数据集</returns>
        public DataTable GetMdcPriceTag()
        {
            return SQLHelper.ExecuteDataTable(SQL_SELECT);
        }
    }
}
