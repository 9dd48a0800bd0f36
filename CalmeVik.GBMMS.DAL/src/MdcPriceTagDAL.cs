/*
 * Keeps in MdcPriceTag the price tags to be printed, each identified by barcode and in-storage
 * date, and builds the report data used to print them. Insert and Update share GetParamArr, whose
 * positional order has to line up with both statements; barcode reads and deletes share
 * GetKeyParam. The report query combines the tags with batch and drug data, so a tag appears only
 * when a MdcBatch row with the same barcode and in-storage date exists. All database work goes
 * through the static SQLHelper.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DBUtility;
using System.Data.OleDb;


namespace CalmeVik.GBMMS.DAL
{   //条码价格标签
    /// <summary>
    /// No instance state beyond SQL constants; each call is independent.
    /// </summary>
    public class MdcPriceTagDAL
    {
        #region SQL
        //添加
        private const string SQL_INSERT = @"INSERT INTO MdcPriceTag(Type,Name,LicenseTitle  ,Standards  ,ProductionFactory  ,Unit  ,OutPrice,InStorageDate ,BarCode )
                                                                VALUES(@Type,@Name,@LicenseTitle  ,@Standards  ,@ProductionFactory  ,@Unit  ,@OutPrice,@InStorageDate,@BarCode)";
        //编辑
        private const string SQL_EDIT = @"UPDATE  MdcPriceTag SET Type=@Type,Name=@Name,LicenseTitle=@LicenseTitle  ,Standards =@Standards ,ProductionFactory=@ProductionFactory  ,Unit=@Unit  ,OutPrice=@OutPrice WHERE  InStorageDate=@InStorageDate AND BarCode=@BarCode";
        //删除
        private const string SQL_DELETE = @"delete  from MdcPriceTag where BarCode=@BarCode";
        //删除所有
        private const string SQL_DELETE_ALL = @"delete  from MdcPriceTag";
        //读取
        private const string SQL_SELECT = @"select *  from MdcPriceTag";

        /// <summary>
        /// Filters on barcode alone, so every tag with that barcode comes back, whatever its
        /// in-storage date.
        /// </summary>
        private const string SQL_SELECT_ID = @"select *  from MdcPriceTag where BarCode=@BarCode";


        /*
         * 根据 MdcBatch 生成的临时表结构
        条形码 BarCode 
        供应厂商 SupplyFactoryCode 
        库房数量 RoomCount 
        生产日期 ProductionDate 
        有效期 EffectiveDate 
        批号 BatchNumber 
        入库数量 InStorageCount 
        入库人 InWorker 
        入库日期 InStorageDate 
        批次状态  IsOpen  
        出库价格 OutPrice 
        出库人 OutWorker 
        入库确认人 InSureWorker 
        分类 TypeCode 
     * 单位 UnitCode 
     * 生产厂家 ProductionFactoryCode 
     * 药品药名 Name 
     * 准字 LicenseTitle 
     * 规格 Standards 
     * 剂型 DrugFormCode 
     * 是否参与积分 IsFraction 
     * 是否折扣 IsDiscount 
     * 折扣 Discount 
         */
        //读取价格标签。
        private const string SQL_PRICE_REPORT = @"select Temp.* from MdcPriceTag, 
                                                             ( select 
                                                                  (select Name from BaseInfo Where (MdsType='X' and NodeType='FL' and Code=MdcRoom.TypeCode)) as 分类,
                                                                  (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=MdcRoom.UnitCode)) as 单位,
                                                                  (select Name from BaseInfo Where (MdsType='X' and NodeType='SC' and Code=MdcRoom.ProductionFactoryCode)) as 生产厂商,
                                                                  (select Name from BaseInfo Where (MdsType='X' and NodeType='JX' and Code=MdcRoom.DrugFormCode)) as 剂型,
                                                                  MdcRoom.Name as 名称 ,MdcRoom.LicenseTitle as 批准文号,MdcRoom.Standards as 规格,MdcRoom.IsFraction as 是否参与积分,MdcRoom.IsDiscount as 是否折扣,MdcRoom.Discount  as 折扣,
                                                                 (select Name from BaseInfo Where (MdsType='X' and NodeType='GY' and Code=MdcBatch.SupplyFactoryCode)) as 供应厂商,
                                                                 ProductionDate as 生产日期  , 
                                                                 EffectiveDate as  有效日期 , 
                                                                   OutPrice as 售价,BatchNumber as 批号,MdcBatch.BarCode as 条形码 ,MdcBatch.InStorageDate as 入库时间
                                                            from MdcBatch left join  MdcRoom  on MdcBatch.BarCode = MdcRoom.BarCode) as Temp  
                                                            where  MdcPriceTag.BarCode=Temp.条形码 and  MdcPriceTag.InStorageDate=Temp.入库时间 {0}";

        #endregion

        /// <summary>
        /// 打印价格标签套打报表
        /// </summary>
        /// <returns></returns>
        public DataTable GetPriceTagReport(string barCode)
        {
            // String.Format puts an extra AND condition into the {0} slot, which adds the report's
            // only placeholder, filled by GetKeyParam. The result columns carry the Chinese
            // aliases from SQL_PRICE_REPORT, so anything reading it must use those names.
            return SQLHelper.ExecuteDataTable(String.Format(SQL_PRICE_REPORT, " and MdcPriceTag.BarCode=@BarCode"), GetKeyParam(barCode));
        }

        /// <summary>
        /// 打印价格标签套打报表
        /// </summary>
        /// <returns></returns>
        public DataTable GetPriceTagReport()
        {
            // An empty string leaves {0} blank, so the SQL has no placeholders and no parameters
            // are passed. The outer where acts as an inner join, dropping tags without a matching
            // batch, while the inner left join keeps batches lacking a MdcRoom row, with null drug
            // columns.
            return SQLHelper.ExecuteDataTable(String.Format(SQL_PRICE_REPORT, ""), null);
        }
        #region 更新和添加

        /// <summary>
        /// 准备条形码参数
        /// </summary>
        private OleDbParameter[] GetKeyParam(string barCode)
        {
            // VarWChar with no size, so the length follows the value; it fills @BarCode in the
            // report, select and delete statements.
            OleDbParameter para_barCode = new OleDbParameter("@BarCode", OleDbType.VarWChar);
            // Null becomes empty text, so a null barcode matches only rows whose barcode is an
            // empty string.
            para_barCode.Value = barCode ?? "";

            OleDbParameter[] parameterArr = 
            {
                para_barCode
            };
            return parameterArr;
        }

        /// <summary>
        /// 准备参数
        /// </summary>
        /// <param name="mdcPrice"></param>
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(Model.MdcPriceTag mdcPrice)
        {
            //药品类型。１一个条码一种药　２一个条码多种药
            OleDbParameter para_type = new OleDbParameter("@Type", OleDbType.VarChar, 30);
            para_type.Value = mdcPrice.Type;
            //药品名　当一个条码对应多条记录时,直接写为多条记录
            OleDbParameter para_name = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            para_name.Value = mdcPrice.Name;
            //准字
            OleDbParameter para_licenseTitle = new OleDbParameter("@LicenseTitle", OleDbType.VarChar, 60);
            para_licenseTitle.Value = mdcPrice.LicenseTitle;
            //规格
            OleDbParameter para_standards = new OleDbParameter("@Standards", OleDbType.VarChar, 40);
            para_standards.Value = mdcPrice.Standards;
            //生产厂商 
            OleDbParameter para_productionFactory = new OleDbParameter("@ProductionFactory", OleDbType.VarChar, 60);
            para_productionFactory.Value = mdcPrice.ProductionFactory;
            //单位
            OleDbParameter para_unit = new OleDbParameter("@Unit", OleDbType.VarChar, 10);
            para_unit.Value = mdcPrice.Unit;
            //销售价格
            OleDbParameter para_outPrice = new OleDbParameter("@OutPrice", OleDbType.Single);
            // Single carries the price as a 32-bit float.
            para_outPrice.Value = mdcPrice.OutPrice;
            //入库日期
            OleDbParameter para_inStorageDate = new OleDbParameter("@InStorageDate", OleDbType.Date);
            // OleDbType.Date, unlike DBDate, keeps the time of day; that matters because Update
            // finds its row by exact equality on InStorageDate.
            para_inStorageDate.Value = mdcPrice.InStorageDate;
            //条形码
            OleDbParameter para_barCode = new OleDbParameter("@BarCode", OleDbType.VarChar, 30);
            // Also used in SQL_EDIT's WHERE, together with the in-storage date.
            para_barCode.Value = mdcPrice.BarCode;


            // OleDb binds by position, so this order must follow the INSERT column list and
            // SQL_EDIT's SET list followed by its WHERE on InStorageDate then BarCode; both
            // statements happen to use exactly this sequence.
            OleDbParameter[] parameterArr = 
            {
                para_type,
                para_name,
                para_licenseTitle,  
                para_standards,  
                para_productionFactory,  
                para_unit, 
                para_outPrice ,
                para_inStorageDate ,
               para_barCode
                
            };
            return parameterArr;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="mdcPrice">价格标签实体</param>
        public int Insert(Model.MdcPriceTag mdcPrice)
        {
            // Each call adds a row; the same barcode can be stored again under a different
            // in-storage date.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mdcPrice));
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="mdcPrice">价格标签实体</param>
        public int Update(Model.MdcPriceTag mdcPrice)
        {
            // Changes only the tag whose barcode and in-storage date both match the entity; if
            // either differs from the stored values nothing is updated, and that pair needs Insert
            // instead.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(mdcPrice));
        }
        #endregion

        /// <summary>
        /// 删除价格标签
        /// </summary>
        public int Delete()
        {
            // No where clause, so this clears every price tag.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }

        /// <summary>
        /// 删除价格标签
        /// </summary>
        public int Delete(string barCode)
        {
            // Removes every tag with this barcode, across all in-storage dates.
            return SQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, GetKeyParam(barCode));
        }

        /// <summary>
        /// 读取价格标签
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcPriceTag(string barCode)
        {
            // Uses SQL_SELECT_ID, so the result can hold several rows for one barcode.
            return SQLHelper.ExecuteDataTable(SQL_SELECT_ID, GetKeyParam(barCode));
        }
        /// <summary>
        /// 读取价格标签
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcPriceTag()
        {
            // Raw table rows with no lookups, unlike the report query.
            return SQLHelper.ExecuteDataTable(SQL_SELECT, null);
        }
    }
}
