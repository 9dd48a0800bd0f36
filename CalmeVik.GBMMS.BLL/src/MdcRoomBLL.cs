/*
 * Business layer for drug-room records that mostly forwards each call to one MdcRoomDAL and
 * returns its DataTable or row count unchanged. A few methods add their own logic. GetMdcMsgInfo
 * gathers nine dashboard figures into a single-row table. GetMdcRoomByCode maps the first result
 * row into an MdcRoomView. GetMaxSysBarCode reads one cell. AdjustData deletes batch and drug
 * records for each row a query returns. Each instance creates its own data-layer object and helper
 * business objects when it is constructed.
 */
using System;
using CalmeVik.GBMMS.DAL;
using System.Data;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 数据库具体数据类
    /// </summary>
    public class MdcRoomBLL
    {
        /// <summary>
        /// Data-layer object behind nearly every method here. It has no access modifier, so it is
        /// private to this class.
        /// </summary>
        MdcRoomDAL mdcRoomDAL = new MdcRoomDAL();

        /// <summary>
        /// Used only by AdjustData, which removes a drug's batch records through it before deleting
        /// the drug record itself.
        /// </summary>
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        /// <summary>
        /// Source of the XCompany figure in GetMdcMsgInfo.
        /// </summary>
        private SupplyFactoryMdcBLL supplyFactoryMdcBLL = new SupplyFactoryMdcBLL();
        private SupplyFactoryMdcChsBLL supplyFactoryMdcChsBLL = new SupplyFactoryMdcChsBLL();

        /// <summary>
        /// 获取库存为负数药品明细
        /// </summary>
        /// <param name="retailDate">日期</param>
        /// <returns>为负数药品明细</returns>
        public DataTable GetXUnSelledDetail(string retailDate)
        {
            // No parsing or checking happens here; the date string reaches the data layer exactly
            // as given.
            return mdcRoomDAL.GetXUnSelledDetail(retailDate);
        }
        /// <summary>
        /// 导出药品字典到excel
        /// </summary>
        /// <param name="where">搜索条件</param>
        /// <returns>药品信息</returns>
        public DataTable ToMdcRoomExcel(string where)
        {
            // Only returns the rows for the export; no file is written in this method, and the
            // where text is forwarded without change.
            return mdcRoomDAL.ToMdcRoomExcel(where);
        }
        /// <summary>
        /// 获取小包装药品数量
        /// </summary>
        /// <returns>小包装药品数量</returns>
        public DataTable GetXLittleMdc()
        {
            // Detail counterpart of the XLittleMdc figure; GetMdcMsgInfo calls the separate count
            // query instead of counting these rows.
            return mdcRoomDAL.GetXLittleMdc();
        }
        /// <summary>
        /// 获取结存药品数量
        /// </summary>
        /// <returns>结存药品数量</returns>
        public DataTable GetXNotInStorage()
        {
            return mdcRoomDAL.GetXNotInStorage();
        }
        /// <summary>
        /// 获取没有价格药品数量
        /// </summary>
        /// <returns>没有价格药品数量</returns>
        public DataTable GetXNoPrice()
        {
            return mdcRoomDAL.GetXNoPrice();
        }
        /// <summary>
        /// 获取低于最低库存药品数量
        /// </summary>
        /// <returns>低于最低库存药品数量</returns>
        public DataTable GetXNoMinStorage()
        {
            return mdcRoomDAL.GetXNoMinStorage();
        }
        /// <summary>
        /// 获取即将过期药品数量
        /// </summary>
        /// <param name="nowDate">现在日期</param>
        /// <param name="laterDate">滞后时间</param>
        /// <returns>即将过期药品数量</returns>
        public DataTable GetXEffecting(string nowDate, string laterDate)
        {
            // Both dates are strings passed through as given, and the window between them is
            // applied by the data layer; GetMdcMsgInfo uses the matching count query with the same
            // pair of values.
            return mdcRoomDAL.GetXEffecting(nowDate, laterDate);
        }
        /// <summary>
        /// 获取已经过期药品数量
        /// </summary>
        /// <param name="nowDate">现在日期</param>
        /// <returns>已经过期药品数量</returns>
        public DataTable GetXEffected(string nowDate)
        {
            return mdcRoomDAL.GetXEffected(nowDate);
        }
        /// <summary>
        /// 获取停用药品数量
        /// </summary>
        /// <returns>停用药品数量</returns>
        public DataTable GetXStop()
        {
            // Stopped-drug detail; the XStop figure in GetMdcMsgInfo comes from GetXStopCount
            // instead.
            return mdcRoomDAL.GetXStop();
        }
        /// <summary>
        /// 获取药品动态信息
        /// </summary>
        /// <returns>药品动态信息</returns>
        public DataTable GetMdcMsgInfo(string nowDate, string lateDate, string unSelledDate)
        {
            // Reused for each count query below; after each call only its first cell or its row
            // count is kept.
            DataTable dt = null;
            // The nine columns are added without a DataType, so each holds a string by default.
            DataTable mdcInfoDataTable = new DataTable();

            mdcInfoDataTable.Columns.Add("XLittleMdc");
            mdcInfoDataTable.Columns.Add("XNotInStorage");
            mdcInfoDataTable.Columns.Add("XNoPrice");
            mdcInfoDataTable.Columns.Add("XNoMinStorage");
            mdcInfoDataTable.Columns.Add("XEffecting");
            mdcInfoDataTable.Columns.Add("XEffected");
            mdcInfoDataTable.Columns.Add("XStop");
            mdcInfoDataTable.Columns.Add("XUnSelled");
            mdcInfoDataTable.Columns.Add("XCompany");

            // One row collects every figure and is added to the table only after all nine columns
            // are set.
            DataRow newRow = mdcInfoDataTable.NewRow();


            // Each block follows the same rule: if the count query returns a row, its first cell
            // is copied as-is; otherwise the column gets "0". Example: one row with 7 in its first
            // cell gives XEffected 7, and no rows gives "0". A row whose first cell is a database
            // null leaves the column null rather than "0".
            dt = mdcRoomDAL.GetXEffectedCount(nowDate);
            if (dt.Rows.Count > 0)
            {
                newRow["XEffected"] = dt.Rows[0][0];
            }
            else
            {
                newRow["XEffected"] = "0";
            }
            // Uses both nowDate and lateDate, the same pair that the detail method GetXEffecting
            // takes.
            dt = mdcRoomDAL.GetXEffectingCount(nowDate, lateDate);
            if (dt.Rows.Count > 0)
            {
                newRow["XEffecting"] = dt.Rows[0][0];
            }
            else
            {
                newRow["XEffecting"] = "0";
            }
            dt = mdcRoomDAL.GetXNoMinStorageCount();
            if (dt.Rows.Count > 0)
            {
                newRow["XNoMinStorage"] = dt.Rows[0][0];
            }
            else
            {
                newRow["XNoMinStorage"] = "0";
            }
            dt = mdcRoomDAL.GetXNoPriceCount();
            if (dt.Rows.Count > 0)
            {
                newRow["XNoPrice"] = dt.Rows[0][0];
            }
            else
            {
                newRow["XNoPrice"] = "0";
            }
            dt = mdcRoomDAL.GetXNotInStorageCount();
            if (dt.Rows.Count > 0)
            {
                newRow["XNotInStorage"] = dt.Rows[0][0];
            }
            else
            {
                newRow["XNotInStorage"] = "0";
            }
            dt = mdcRoomDAL.GetXLittleMdcCount();
            if (dt.Rows.Count > 0)
            {
                newRow["XLittleMdc"] = dt.Rows[0][0];
            }
            else
            {
                newRow["XLittleMdc"] = "0";
            }
            dt = mdcRoomDAL.GetXStopCount();
            if (dt.Rows.Count > 0)
            {
                newRow["XStop"] = dt.Rows[0][0];
            }
            else
            {
                newRow["XStop"] = "0";
            }
            // Takes its own date argument, unSelledDate, separate from nowDate.
            dt = mdcRoomDAL.GetXUnSelledDetailCount(unSelledDate);
            if (dt.Rows.Count > 0)
            {
                newRow["XUnSelled"] = dt.Rows[0][0];
            }
            else
            {
                newRow["XUnSelled"] = "0";
            }
            // Unlike the other figures, this one counts the rows returned rather than reading a
            // cell. It also uses the current clock instead of the nowDate argument. Example: three
            // rows give XCompany 3.
            dt = supplyFactoryMdcBLL.GetCompanyEffect(DateTime.Now);
            if (dt.Rows.Count > 0)
            {
                newRow["XCompany"] = (Int32)dt.Rows.Count;
            }
            else
            {
                // Reached only when the row count is zero, so it gives the same figure the count
                // would.
                newRow["XCompany"] = "0";
            }


            mdcInfoDataTable.Rows.Add(newRow);

            // When no query throws, callers get exactly one row with all nine columns present.
            return mdcInfoDataTable;
        }
        /// <summary>
        /// 获取药品库存信息
        /// </summary>
        /// <param name="chsCode">CHS编码</param>
        /// <returns>药品库存信息</returns>
        public DataTable GetInStorageByChsCode(string chsCode)
        {
            // Stock lookup keyed by the CHS code; GetInStorageByBarCode below does the same by
            // self code.
            return mdcRoomDAL.GetInStorageByChsCode(chsCode);
        }
        /// <summary>
        /// 获取药品库存信息
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <returns>药品库存信息</returns>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            return mdcRoomDAL.GetInStorageByBarCode(barCode);
        }
        /// <summary>
        ///更新该药品有批次管理
        /// </summary>
        /// <param name="mdcRoom">MdcRoom</param>
        /// <returns>修改数</returns>
        public int Update_BatchMng(MdcRoom mdcRoom)
        {
            return mdcRoomDAL.Update_BatchMng(mdcRoom);
        }
        /// <summary>
        ///更新该药品有批次管理
        /// </summary>
        /// <param name="mdcRoom">barCode</param>
        /// <returns>修改数</returns>
        public int Update_BatchMng(string mdcRoom)
        {
            // This overload takes a string despite the parameter name mdcRoom; its summary calls
            // the value a barCode.
            return mdcRoomDAL.Update_BatchMng(mdcRoom);
        }
        /// <summary>
        ///DataTable 那些药品即将有效
        /// </summary>
        /// <param name="typeCode">typeCode</param>
        /// <param name="day">末有效日期 单位：天</param>
        /// <param name="where">查询条件</param>
        /// <returns>那些药品即将有效C</returns>
        public DataTable GetEffectiving(string typeCode, int day, string where)
        {
            // The day count goes to the data layer unchanged; no range check is made here.
            return mdcRoomDAL.GetEffectiving(typeCode, day, where);

        }
        /// <summary>
        /// DataTable 那些药品即将有效
        /// </summary>
        /// <param name="day">末有效日期 单位：天</param>
        /// <param name="where">查询条件</param>
        /// <returns>DataTable 那些药品即将有效</returns>
        public DataTable GetEffectiving(int day, string where)
        {
            // Same as the overload above, without the typeCode argument.
            return mdcRoomDAL.GetEffectiving(day, where);
        }
        /// <summary>
        /// DataTable 那些药品已经有效
        /// </summary>
        /// <param name="typeCode">typeCode</param>
        /// <param name="where">查询条件</param>
        /// <returns>DataTable 那些药品已经有效</returns>
        public DataTable GetEffectived(string typeCode, string where)
        {
            return mdcRoomDAL.GetEffectived(typeCode, where);
        }
        /// <summary>
        /// DataTable 那些药品已经有效
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>DataTable 那些药品已经有效</returns>
        public DataTable GetEffectived(string where)
        {
            return mdcRoomDAL.GetEffectived(where);
        }
        /// <summary>
        /// DataTable 那些药品没有库存范围
        /// </summary>
        /// <param name="typeCode">typeCode</param>
        /// <param name="where">查询条件</param>
        /// <returns>DataTable 那些药品没有库存范围</returns>
        public DataTable GetNoStorageRange(string typeCode, string where)
        {
            // Like the other paired overloads here, the two versions differ only in whether a
            // typeCode is forwarded along with the where text.
            return mdcRoomDAL.GetNoStorageRange(typeCode, where);
        }
        /// <summary>
        /// DataTable 那些药品没有库存范围
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>DataTable 那些药品没有库存范围</returns>
        public DataTable GetNoStorageRange(string where)
        {
            return mdcRoomDAL.GetNoStorageRange(where);
        }

        /// <summary>
        /// 那些药品没有找零
        /// </summary>
        /// <param name="typeCode">typeCode</param>
        /// <param name="where">查询条件</param>
        /// <returns>那些药品没有找零</returns>
        public DataTable GetNoFraction(string typeCode, string where)
        {
            return mdcRoomDAL.GetNoFraction(typeCode, where);
        }
        /// <summary>
        /// 那些药品没有找零
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>那些药品没有找零</returns>
        public DataTable GetNoFraction(string where)
        {
            return mdcRoomDAL.GetNoFraction(where);
        }

        /// <summary>
        /// 那些药品没有零售价格
        /// </summary>
        /// <param name="typeCode">typeCode</param>
        /// <param name="where">查询条件</param>
        /// <returns>那些药品没有零售价格</returns>
        public DataTable GetNoOutPrice(string typeCode, string where)
        {
            return mdcRoomDAL.GetNoOutPrice(typeCode, where);
        }
        /// <summary>
        /// 那些药品没有零售价格
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>那些药品没有零售价格</returns>
        public DataTable GetNoOutPrice(string where)
        {
            return mdcRoomDAL.GetNoOutPrice(where);
        }
        /// <summary>
        /// 获得获取系统自编码最大值
        /// </summary>
        /// <param name="length">自编码长度</param>
        /// <param name="preHead">自编码前缀</param>
        /// <returns>自编码最大值</returns>
        public string GetMaxSysBarCode(int length, string preHead)
        {
            // Relies on the query returning at least one row, because with none, Rows[0] throws. A
            // database null in MaxCode becomes an empty string through ToString.
            DataTable dt = mdcRoomDAL.GetMaxSysBarCode(length, preHead);
            string maxCode = dt.Rows[0]["MaxCode"].ToString();
            return maxCode;

        }
        /// <summary>
        /// 获取药品信息
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>药品信息</returns>
        public DataTable GetMdcRoom(string where)
        {
            return mdcRoomDAL.GetMdcRoom(where);
        }

        /// <summary>
        /// 调整数据
        /// </summary>
        public void AdjustData()
        {
            // Fetches drug rows with an empty condition string, then removes each one found.
            DataTable dt = mdcRoomDAL.GetUnSell("");
            foreach (DataRow dr in dt.Rows)
            {
                // A database null in BarCode becomes an empty string through ToString, and that
                // value is still passed to both deletes.
                string barCode = dr["BarCode"].ToString();
                // Batch records for the code are deleted first, then the drug record. An exception
                // stops the loop, and codes handled before it stay processed.
                mdcBatchBLL.Delete(barCode);
                mdcRoomDAL.Delete(barCode);
            }
        }
        /// <summary>
        /// 获取一些药品未出库数据
        /// </summary>
        /// <param name="typeCode">typeCode</param>
        /// <param name="where">查询条件</param>
        /// <returns>一些药品未出库数据</returns>

        public DataTable GetUnSell(string typeCode, string where)
        {
            return mdcRoomDAL.GetUnSell(typeCode, where);
        }
        /// <summary>
        /// 获取一些药品未出库数据
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>一些药品未出库数据</returns>
        public DataTable GetUnSell(string where)
        {
            return mdcRoomDAL.GetUnSell(where);
        }
        /// <summary>
        /// 获取销售药品汇总数据
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <returns>销售药品汇总数据</returns>
        public DataTable GetSell(string barCode)
        {
            return mdcRoomDAL.GetSell(barCode);
        }

        /// <summary>
        /// 获取销售药品汇总数据
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <param name="SupervisionCode">监准字号</param>
        /// <returns>销售药品汇总数据</returns>
        public DataTable GetSell(string barCode, string SupervisionCode)
        {
            return mdcRoomDAL.GetSell(barCode, SupervisionCode);
        }
        /// <summary>
        /// 获取销售药品批次汇总数据
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <param name="inDate">入库日期</param>
        /// <returns>销售药品批次汇总数据</returns>
        public DataTable GetBatchSell(string barCode, DateTime inDate)
        {
            // The DateTime is passed unchanged to the batch summary query.
            return mdcRoomDAL.GetBatchSell(barCode, inDate);
        }
        /// <summary>
        /// 获取重点药品监控数据
        /// </summary>
        /// <param name="chsCode">国家编码</param>
        /// <param name="where">查询条件</param>
        /// <returns>重点药品监控数据</returns>
        public DataTable GetMdcRoomByChsCode(string chsCode, string where)
        {
            return mdcRoomDAL.GetMdcRoomByChsCode(chsCode, where);
        }
        /// <summary>
        /// 获取药品房基本信息
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <returns>药品房基本信息</returns>
        public DataTable GetMdcRoomByBarCode(string barCode)
        {
            // Runs the same data-layer query as GetMdcRoomByCode and IsExistBarCode, but returns
            // the raw table.
            return mdcRoomDAL.GetMdcRoomByCode(barCode);
        }


        /// <summary>
        /// 获取药品房基本信息
        /// </summary>
        /// <param name="typeCode">typeCode</param>
        /// <param name="where">查询条件</param>
        /// <returns>药品房基本信息</returns>
        public DataTable GetMdcRoom(string typeCode, string where)
        {
            return mdcRoomDAL.GetMdcRoom(typeCode, where);
        }

        /// <summary>
        /// 插入药品房基本信息
        /// </summary>
        /// <param name="mdcRoom">MdcRoom</param>
        /// <returns>插入数</returns>
        public int Insert(MdcRoom mdcRoom)
        {
            return mdcRoomDAL.Insert(mdcRoom);
        }

        /// <summary>
        /// 药品信息更新
        /// </summary>
        /// <param name="mdcRoom">MdcRoom</param>
        /// <returns>更新数</returns>
        public int Update(MdcRoom mdcRoom)
        {
            return mdcRoomDAL.Update(mdcRoom);
        }
        /// <summary>
        /// 药品信息更新
        /// </summary>
        /// <param name="mdcRoom">MdcRoom</param>
        /// <returns>更新数</returns>
        public int UpdateInfo(MdcRoom mdcRoom)
        {
            return mdcRoomDAL.UpdateInfo(mdcRoom);
        }
        /// <summary>
        /// 删除药品信息
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <returns>删除数</returns>
        public int Delete(string barCode)
        {
            // Makes no call to remove batch records, unlike AdjustData, which calls
            // mdcBatchBLL.Delete first.
            return mdcRoomDAL.Delete(barCode);
        }
        /// <summary>
        /// 删除药品信息（情空药品）
        /// </summary>
        /// <returns>删除数</returns>
        public int Delete()
        {
            // Overload without a code; its summary describes it as clearing all drugs.
            return mdcRoomDAL.Delete();
        }

        /// <summary>
        /// barCode是否存在
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <returns>存在返回true 否则为false</returns>
        public bool IsExistBarCode(string barCode)
        {
            // True when the lookup returns one or more rows; the rows themselves are discarded.
            return mdcRoomDAL.GetMdcRoomByCode(barCode).Rows.Count > 0;
        }

        /// <summary>
        /// 获取药品信息
        /// </summary>
        /// <param name="barCode">自编码</param>
        /// <returns>药品信息</returns>
        public MdcRoomView GetMdcRoomByCode(string barCode)
        {
            // Returned as-is when no row matches, so callers get an object with none of the fields
            // below assigned, rather than null.
            MdcRoomView mdcRoom = new MdcRoomView();
            DataTable dt = mdcRoomDAL.GetMdcRoomByCode(barCode);
            if (dt.Rows.Count > 0)
            {
                // Only the first row is read; any further rows are ignored.
                DataRow dr = dt.Rows[0];
                mdcRoom.BarCode = dr["BarCode"].ToString();
                mdcRoom.ChsCode = dr["ChsCode"].ToString();
                // The flag columns must render as text that bool.Parse accepts, such as True or
                // False. A database null renders as an empty string and makes Parse throw.
                mdcRoom.IsDiscount = bool.Parse(dr["IsDiscount"].ToString());
                mdcRoom.IsFraction = bool.Parse(dr["IsFraction"].ToString());
                mdcRoom.IsUnSell = bool.Parse(dr["IsUnSell"].ToString());
                mdcRoom.LicenseTitle = dr["LicenseTitle"].ToString();
                // int.Parse throws on empty or non-integer text, so a null or fractional
                // MaxStorage stops the mapping with an exception.
                mdcRoom.MaxStorage = int.Parse(dr["MaxStorage"].ToString());
                mdcRoom.MinStorage = int.Parse(dr["MinStorage"].ToString());
                mdcRoom.Name = dr["Name"].ToString();
                mdcRoom.ProductionFactoryCode = dr["ProductionFactoryCode"].ToString();
                mdcRoom.Standards = dr["Standards"].ToString();
                mdcRoom.TypeCode = dr["TypeCode"].ToString();
                mdcRoom.UnitCode = dr["UnitCode"].ToString();
                // FractionBase is parsed as a float, so 2.5 stays 2.5. Discount, two lines below,
                // must be a whole number, because int.Parse rejects 2.5.
                mdcRoom.FractionBase = float.Parse(dr["FractionBase"].ToString());
                mdcRoom.Discount = int.Parse(dr["Discount"].ToString());
                mdcRoom.ProductionFactory = dr["ProductionFactory"].ToString();
                mdcRoom.Unit = dr["Unit"].ToString();
                mdcRoom.Type = dr["Type"].ToString();
            }
            return mdcRoom;
        }
        /// <summary>
        /// 待入库药品
        /// </summary>
        /// <returns>药品信息</returns>
        public DataTable GetInPlanRoom()
        {
            return mdcRoomDAL.GetInPlanRoom();
        }
        /// <summary>
        /// 根据药品类别获取药品待入库列表
        /// </summary>
        /// <returns>药品信息</returns>
        public DataTable GetInPlanRoom(string typeCode)
        {
            // Same as the overload above, with a typeCode filter forwarded.
            return mdcRoomDAL.GetInPlanRoom(typeCode);
        }
        /// <summary>
        /// 修改自编码
        /// </summary>
        /// <param name="oldBarCode">旧自编码</param>
        /// <param name="newBarCode">新自编码</param>
        /// <returns>修改数</returns>
        public int UpdateBarCode(string oldBarCode, string newBarCode)
        {
            // Both codes are forwarded as given, and newBarCode is not looked up here;
            // IsExistBarCode can be called first to see whether it is already present.
            return mdcRoomDAL.UpdateBarCode(oldBarCode, newBarCode);
        }
    }
}
