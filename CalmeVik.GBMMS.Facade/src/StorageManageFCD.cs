using System;
using CalmeVik.GBMMS.BLL;
using System.Data;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// 库存管理数据服务类
    /// </summary>
    public class StorageManageFCD
    {
        #region 基础信息服务
        /// <summary>
        /// Shared base-info source used for the price-type list and the pharmacy list. It is
        /// created once per facade instance, like every other BLL field here.
        /// </summary>
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();

        #endregion

        #region 普药相关
        #region 基本数据维护

        #region 药房登记

        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        private MdcPriceTagBLL mdcPriceTagBLL = new MdcPriceTagBLL();
        private MdcChsPriceTagBLL mdcChsPriceTagBLL = new MdcChsPriceTagBLL();
        private SupplyFactoryMdcBLL supplyFactoryMdcBLL = new SupplyFactoryMdcBLL();
        private SupplyFactoryMdcChsBLL supplyFactoryMdcChsBLL = new SupplyFactoryMdcChsBLL();

        /// <summary>
        /// 取得X药房当前数
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetXCompanyEffect()
        {
            // The expiry figures are read as of the current local clock time, so the result can
            // differ between calls made on either side of midnight.
            return supplyFactoryMdcBLL.GetCompanyEffect(DateTime.Now);
        }
        /// <summary>
        /// 取得Z药房当前数
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetZCompanyEffect()
        {
            // Same as GetXCompanyEffect, for the herbal supplier table.
            return supplyFactoryMdcChsBLL.GetCompanyEffect(DateTime.Now);
        }
        /// <summary>
        /// 取得单品药价格牌信息
        /// </summary>
        /// <param name="barCode">药瓶条码</param>
        /// <returns>DataTable</returns>
        public DataTable GetPriceTagReport(string barCode)
        {
            return mdcPriceTagBLL.GetPriceTagReport(barCode);
        }
        /// <summary>
        /// 取得中药价格牌信息
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsPriceTagReport(string id)
        {
            return mdcChsPriceTagBLL.GetMdcChsPriceTagReport(id);
        }
        /// <summary>
        /// 取得中药价格牌信息
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsPriceTagReport()
        {
            return mdcChsPriceTagBLL.GetMdcChsPriceTagReport();
        }
        /// <summary>
        /// 取得单品药价格牌信息
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetPriceTagReport()
        {
            return mdcPriceTagBLL.GetPriceTagReport();
        }
        /// <summary>
        /// 取得未出库药品库存
        /// </summary>
        /// <returns></returns>
        public int GetUnSellCount()
        {
            // retailBLL is set up further down, next to the outflow queries. Field initializers
            // run before any method call, so it is ready here.
            return retailBLL.GetUnSellCount();
        }
        /// <summary>
        /// 增加价格牌
        /// </summary>
        /// <param name="mdcPrice">MdcChsPriceTag实体</param>
        /// <returns>TRUE：成功</returns>
        public int InsertMdcChsPriceTag(MdcChsPriceTag mdcPrice)
        {
            return mdcChsPriceTagBLL.Insert(mdcPrice);
        }
        /// <summary>
        /// 更新价格牌
        /// </summary>
        /// <param name="mdcPrice">MdcChsPriceTag实体</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateMdcChsPriceTag(MdcChsPriceTag mdcPrice)
        {
            return mdcChsPriceTagBLL.Update(mdcPrice);
        }
        /// <summary>
        /// 删除所有价格牌信息
        /// </summary>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcChsPriceTag()
        {
            return mdcChsPriceTagBLL.Delete();
        }
        /// <summary>
        /// 删除价格牌信息
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcChsPriceTag(string id)
        {
            return mdcChsPriceTagBLL.Delete(id);
        }
        /// <summary>
        /// 获得价格牌信息
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsPriceTag(string id)
        {
            return mdcChsPriceTagBLL.GetMdcChsPriceTag(id);
        }
        /// <summary>
        /// 获得价格牌信息
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsPriceTag()
        {
            return mdcChsPriceTagBLL.GetMdcChsPriceTag();
        }
        /// <summary>
        /// 增加单品药价格牌
        /// </summary>
        /// <param name="mdcPrice">MdcPriceTag实体</param>
        /// <returns>TRUE：成功</returns>
        public int InsertMdcPriceTag(MdcPriceTag mdcPrice)
        {
            return mdcPriceTagBLL.Insert(mdcPrice);
        }
        /// <summary>
        /// 更新单品药价格牌
        /// </summary>
        /// <param name="mdcPrice">MdcPriceTag实体</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateMdcPriceTag(MdcPriceTag mdcPrice)
        {
            return mdcPriceTagBLL.Update(mdcPrice);
        }
        /// <summary>
        /// 删除所有单品药价格牌信息
        /// </summary>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcPriceTag()
        {
            return mdcPriceTagBLL.Delete();
        }
        /// <summary>
        /// 删除单品药价格牌信息(通过药品代码)
        /// </summary>
        /// <param name="barCode">药品代码（条码）</param>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcPriceTag(string barCode)
        {
            return mdcPriceTagBLL.Delete(barCode);
        }
        /// <summary>
        /// 获得单品药价格牌信息(通过药品代码)
        /// </summary>
        /// <param name="barCode">药品代码（条码）</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcPriceTag(string barCode)
        {
            return mdcPriceTagBLL.GetMdcPriceTag(barCode);
        }
        /// <summary>
        /// 获得单品药价格牌信息
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMdcPriceTag()
        {
            return mdcPriceTagBLL.GetMdcPriceTag();
        }
        #endregion

        #region 药品价格调整

        /// <summary>
        /// Herbal batch layer shared by the price-adjustment, batch-management and write-off
        /// regions.
        /// </summary>
        MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();

        /// <summary>
        /// 根据入药日期取得价格信息
        /// </summary>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        /// <returns>DataTable</returns>
        public DataTable GetPriceInfoByInStr(DateTime start, DateTime end)
        {
            return mdcChsBatchBLL.GetPriceInfoByInStr(start, end);
        }
        /// <summary>
        /// 根据日期取得药品价格信息
        /// </summary>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        /// <returns>DataTable</returns>
        public DataTable GetPriceInfo(DateTime start, DateTime end)
        {
            return mdcChsBatchBLL.GetPriceInfo(start, end);
        }

        /// <summary>
        /// 根据药品ID取得药品价格信息
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetPriceInfo(string id)
        {
            return mdcChsBatchBLL.GetPriceInfo(id);
        }

        /// <summary>
        /// 根据通用名检索药品
        /// </summary>
        /// <param name="chs">通用名</param>
        /// <returns>DataTable</returns>
        public DataTable GetPriceInfoByChs(string chs)
        {
            // When the ChsCodeLike setting is on, a leading "%" turns the generic-name lookup into
            // a LIKE match on any prefix. For example, "ABC" becomes "%ABC". Matching at the end
            // still depends on how the lower layer builds the pattern.
            if (SysDispositionFCD.ChsCodeLike)
                chs = "%" + chs;

            return mdcChsBatchBLL.GetPriceInfoByChs(chs);
        }

        /// <summary>
        /// 根据入药日期取得价格信息
        /// </summary>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        /// <returns>DataTable</returns>
        public DataTable GetBatchPriceInfoInStr(DateTime start, DateTime end)
        {
            return mdcBatchBLL.GetBatchPriceInfoInStr(start, end);
        }

        /// <summary>
        /// 根据日期取得药品价格信息
        /// </summary>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        /// <returns>DataTable</returns>
        public DataTable GetBatchPriceInfo(DateTime start, DateTime end)
        {
            return mdcBatchBLL.GetBatchPriceInfo(start, end);
        }

        /// <summary>
        /// 根据通用名取得药品价格信息
        /// </summary>
        /// <param name="chs">通用名</param>
        /// <returns>DataTable</returns>
        public DataTable GetBatchPriceInfoByChs(string chs)
        {
            // Same ChsCodeLike rule as GetPriceInfoByChs: the leading "%" is added here, before
            // the call to the batch layer.
            if (SysDispositionFCD.ChsCodeLike)
                chs = "%" + chs;

            return mdcBatchBLL.GetBatchPriceInfoByChs(chs);
        }

        /// <summary>
        /// 根据药瓶条码取得药品价格信息
        /// </summary>
        /// <param name="barCode">药瓶条码</param>
        /// <returns>DataTable</returns>
        public DataTable GetBatchPriceInfo(string barCode)
        {
            return mdcBatchBLL.GetBatchPriceInfo(barCode);
        }

        /// <summary>
        /// 修改入药日期和调价日期根据药品ID
        /// </summary>
        /// <param name="id">药品</param>
        /// <param name="inDate">入药日期</param>
        /// <param name="editDate">调价日期</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateChsPriceDate(string id, DateTime inDate, DateTime editDate)
        {
            return mdcChsBatchBLL.UpdatePriceDate(id, inDate, editDate);
        }

        /// <summary>
        /// 修改入药日期根据药品ID
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <param name="inDate">入药日期</param>
        ///  <returns>TRUE：成功</returns>
        public int UpdateChsPriceDate(string id, DateTime inDate)
        {
            // The adjustment date defaults to today's date with the time part cleared, so records
            // updated on the same day share one value.
            return mdcChsBatchBLL.UpdatePriceDate(id, inDate, DateTime.Now.Date);
        }

        /// <summary>
        /// 修改入药日期和调价日期根据药瓶条码
        /// </summary>
        /// <param name="barCode">药瓶条码</param>
        /// <param name="inDate">入药日期</param>
        /// <param name="editDate">调价日期</param>
        /// <returns>TRUE：成功</returns>
        public int UpdatePriceDate(string barCode, DateTime inDate, DateTime editDate)
        {
            return mdcBatchBLL.UpdatePriceDate(barCode, inDate, editDate);
        }

        /// <summary>
        /// 修改入药日期根据药瓶条码
        /// </summary>
        /// <param name="barCode">药瓶条码</param>
        /// <param name="inDate">入药日期</param>
        /// <returns>TRUE：成功</returns>
        public int UpdatePriceDate(string barCode, DateTime inDate)
        {
            // Same as the herbal overload: the adjustment date defaults to today's date at
            // midnight.
            return mdcBatchBLL.UpdatePriceDate(barCode, inDate, DateTime.Now.Date);
        }

        #endregion

        #region 库存澄清报表

        /// <summary>
        /// 输出药瓶条码
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable ToMdcRoomExcel(string where)
        {
            return mdcRoomBLL.ToMdcRoomExcel(where);
        }

        /// <summary>
        /// 输出中药ID
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable ToMdcChsRoomExcel(string where)
        {
            // mdcChsRoomBLL and the history BLLs used in this region are declared in later
            // regions. Their initializers still run when the class is constructed.
            return mdcChsRoomBLL.ToMdcRoomExcel(where);
        }
        /// <summary>
        /// 修改单品药入库明细
        /// </summary>
        /// <param name="mdcRoom">药品实体</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateInChsStorageHistory(MdcChsRoom mdcRoom)
        {
            return inChsStorageHistoryBLL.Update(mdcRoom);
        }
        /// <summary>
        /// 修改单品药入库明细
        /// </summary>
        /// <param name="mdcRoom">药品实体</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateInStorageHistory(MdcRoom mdcRoom)
        {
            return inStorageHistoryBLL.Update(mdcRoom);
        }
        #endregion

        #region 库存预警报表
        /// <summary>
        /// Z获得库存偏低数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetZLittleMdc()
        {
            return mdcChsRoomBLL.GetZLittleMdc();
        }
        /// <summary>
        /// Z获得没入药数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetZNotInStorage()
        {
            return mdcChsRoomBLL.GetZNotInStorage();
        }
        /// <summary>
        /// Z获得没有价格数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetZNoPrice()
        {
            return mdcChsRoomBLL.GetZNoPrice();
        }
        /// <summary>
        /// Z获得没有设置最低库存数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetZNoMinStorage()
        {
            return mdcChsRoomBLL.GetZNoMinStorage();
        }
        /// <summary>
        /// X获得药品库存偏低药品
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetXLittleMdc()
        {
            return mdcRoomBLL.GetXLittleMdc();
        }
        /// <summary>
        /// X获得没入药药品
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetXNotInStorage()
        {
            return mdcRoomBLL.GetXNotInStorage();
        }
        /// <summary>
        /// X获得没有设置零售价药品
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetXNoPrice()
        {
            return mdcRoomBLL.GetXNoPrice();
        }
        /// <summary>
        /// X获得没有设置最低库存药品
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetXNoMinStorage()
        {
            return mdcRoomBLL.GetXNoMinStorage();
        }
        /// <summary>
        /// 没出库的药品
        /// </summary>
        /// <param name="retailDate"></param>
        /// <returns></returns>
        public DataTable GetXUnSelledDetail(string retailDate)
        {
            return mdcRoomBLL.GetXUnSelledDetail(retailDate);
        }

        /// <summary>
        /// 半年内的药品
        /// </summary>
        /// <param name="nowDate"></param>
        /// <param name="laterDate"></param>
        /// <returns></returns>
        public DataTable GetXEffecting(string nowDate, string laterDate)
        {
            return mdcRoomBLL.GetXEffecting(nowDate, laterDate);
        }
        /// <summary>
        /// 过期的药品
        /// </summary>
        /// <param name="nowDate"></param>
        /// <returns></returns>
        public DataTable GetXEffected(string nowDate)
        {
            return mdcRoomBLL.GetXEffected(nowDate);

        }
        /// <summary>
        /// 停用药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetXStop()
        {
            return mdcRoomBLL.GetXStop();
        }

        /// <summary>
        /// 获得停用单品药
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetZStop()
        {
            return mdcChsRoomBLL.GetZStop();
        }

        /// <summary>
        /// 获得中药提示信息
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsMsgInfo()
        {
            return mdcChsRoomBLL.GetMdcChsMsgInfo();
        }
        /// <summary>
        /// 获得药品提示信息
        /// </summary>
        /// <param name="nowDate">当前日期</param>
        /// <param name="lateDate">后半年日期</param>
        /// <param name="unSelledDate">没出库药品日期</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcMsgInfo(string nowDate, string lateDate, string unSelledDate)
        {
            return mdcRoomBLL.GetMdcMsgInfo(nowDate, lateDate, unSelledDate);
        }
        /// <summary>
        /// 获得药品提示信息
        /// </summary>
        /// <param name="nowDate">当前日期</param>
        /// <param name="lateDate">后半年日期</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcMsgInfo(string nowDate, string lateDate)
        {
            // This overload passes a fixed early date as the unsold cut-off to the full
            // GetMdcMsgInfo. The other two date strings go through unchanged.
            return mdcRoomBLL.GetMdcMsgInfo(nowDate, lateDate, "2000-01-01");
        }
        #endregion

        #region 药品价格维护
        MdcChsPriceBLL mdcChsPriceBLL = new MdcChsPriceBLL();
        MdcPriceBLL mdcPriceBLL = new MdcPriceBLL();
        MdcInVouchersBLL mdcInVouchersBLL = new MdcInVouchersBLL();
        MdcChsInVouchersBLL mdcChsInVouchersBLL = new MdcChsInVouchersBLL();
        /// <summary>
        /// 取得药品入药一览
        /// </summary>
        /// <param name="id">单据编号</param>
        /// <returns>MdcInVouchersView</returns>
        public MdcInVouchersView GetMdcInVouchers(string id)
        {
            // Chooses the voucher source from the id: the packaged-drug table only when "X" occurs
            // after the first character, otherwise the herbal table. An id that starts with "X",
            // or has no "X" at all, is looked up in the herbal table. A null id throws before any
            // query runs.
            DataTable dt = null;
            if (id.IndexOf("X") > 0)
            {
                dt = mdcInVouchersBLL.GetMdcInVouchers(id);
            }
            else
            {
                dt = mdcChsInVouchersBLL.GetMdcChsInVouchers(id);
            }

            // When no voucher row matches, a default view is still returned instead of null.
            // Callers have to check a field such as ID to tell a missing voucher from a found one.
            MdcInVouchersView view = new MdcInVouchersView();
            if (dt.Rows.Count > 0)
            {
                // Only the first row is read, so if the query returns duplicates for one id, the
                // extra rows are ignored.
                DataRow row = dt.Rows[0];
                view.ID = row["ID"].ToString();
                view.InStorageType = row["InStorageType"].ToString();
                view.InWorker = row["InWorker"].ToString();
                // bool.Parse accepts only "True" or "False" in any letter case, with surrounding
                // spaces. A DBNull or numeric 0/1 value in IsIn throws a FormatException.
                view.IsIn = bool.Parse(row["IsIn"].ToString());
                view.Memo = row["Memo"].ToString();
                view.SupplyFactory = row["SupplyFactory"].ToString();
                // DateTime.Parse uses the current culture, so the stored date text must be in a
                // format that culture can read. A DBNull here becomes an empty string and throws.
                view.VoucherDate = DateTime.Parse(row["VoucherDate"].ToString());
                view.VoucherNo = row["VoucherNo"].ToString();
            }

            return view;
        }
        /// <summary>
        /// 更新中药价格信息
        /// </summary>
        /// <param name="mdcPrice">药品价格实体</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateMdcChsPrice(MdcChsPrice mdcPrice)
        {
            return mdcChsPriceBLL.UpdateMdcChsPrice(mdcPrice);
        }
        /// <summary>
        /// 是否存在药品价格信息
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <param name="code">编码</param>
        /// <returns>TRUE：存在</returns>
        public bool IsExistMdcChsPrice(string id, string code)
        {
            // Any matching row at all counts as existing. Duplicate rows give the same true
            // result.
            DataTable dt = mdcChsPriceBLL.SelectMdcChsPrice(id, code);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// 是否存在药品价格信息
        /// </summary>
        /// <param name="barCode">药瓶条码</param>
        /// <param name="code">编码</param>
        /// <returns>TRUE：存在</returns>
        public bool IsExistMdcPrice(string barCode, string code)
        {
            // Same existence rule as IsExistMdcChsPrice, keyed by bar code and code.
            DataTable dt = mdcPriceBLL.SelectMdcPrice(barCode, code);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// 获得药品价格信息
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <param name="code">编码</param>
        /// <returns>DataTable</returns>
        public DataTable SelectMdcChsPrice(string id, string code)
        {
            return mdcChsPriceBLL.SelectMdcChsPrice(id, code);
        }
        /// <summary>
        /// 更新药品价格信息
        /// </summary>
        /// <param name="mdcPrice">药品价格实体</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateMdcPrice(MdcPrice mdcPrice)
        {
            return mdcPriceBLL.UpdateMdcPrice(mdcPrice);
        }
        /// <summary>
        /// 获得药品价格信息(通过药品条码)
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="code">编码</param>
        /// <returns>DataTable</returns>
        public DataTable SelectMdcPrice(string barCode, string code)
        {
            return mdcPriceBLL.SelectMdcPrice(barCode, code);
        }
        /// <summary>
        /// 增加中药价格信息
        /// </summary>
        /// <param name="mdcPrice">新药价格实体</param>
        /// <returns>TRUE：成功</returns>
        public int InsertMdcChsPrice(MdcChsPrice mdcPrice)
        {
            return mdcChsPriceBLL.Insert(mdcPrice);
        }
        /// <summary>
        /// 删除药品价格信息
        /// </summary>
        /// <param name="chsMdcID">药品ID</param>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcChsPrice(string chsMdcID)
        {
            return mdcChsPriceBLL.Delete(chsMdcID);
        }
        /// <summary>
        /// 获得药品价格
        /// </summary>
        /// <param name="chsMdcID">药品ID</param>
        /// <param name="value">所需联动编码</param>
        /// <returns>float：药品价格</returns>
        public float GetMdcChsPrice(string chsMdcID, string value)
        {
            return mdcChsPriceBLL.GetMdcChsPrice(chsMdcID, value);
        }
        /// <summary>
        /// 增加药品价格信息
        /// </summary>
        /// <param name="mdcPrice">新药价格实体</param>
        /// <returns>TRUE：成功</returns>
        public int InsertMdcPrice(MdcPrice mdcPrice)
        {
            return mdcPriceBLL.Insert(mdcPrice);
        }
        /// <summary>
        /// 删除药品价格信息
        /// </summary>
        /// <param name="barCode">药瓶条码</param>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcPrice(string barCode)
        {
            return mdcPriceBLL.Delete(barCode);
        }
        /// <summary>
        /// 获得药品价格
        /// </summary>
        /// <param name="barCode">药瓶条码</param>
        /// <param name="value">所需联动编码</param>
        /// <returns>float：药品价格</returns>
        public float GetMdcPrice(string barCode, string value)
        {
            return mdcPriceBLL.GetMdcPrice(barCode, value);
        }
        #endregion

        #region 药品信息及库存维护
        /// <summary>
        /// 取得价格类型列表
        /// </summary>
        /// <returns>价格类型</returns>
        public Bind[] GetPriceType()
        {
            // Builds name and code pairs in the row order of the table. An empty table gives an
            // empty array, not null.
            DataTable dt = baseInfoBLL.GetBaseInfoJG();
            Bind[] result = new Bind[dt.Rows.Count];
            int i;
            foreach (DataRow row in dt.Rows)
            {
                // Each row is placed by its own index, so result[i] matches row i. IndexOf does a
                // linear search, which makes the loop quadratic in the row count.
                i = dt.Rows.IndexOf(row);
                result[i] = new Bind(row["Name"].ToString(), row["Code"].ToString());
            }

            return result;
        }
        /// <summary>
        /// 取得药房列表
        /// </summary>
        /// <returns>药房数组</returns>
        public string[] GetOutStorage()
        {
            // Reads the base-info entries under category 'C' and type "CK". Only the names are
            // kept and the codes are dropped.
            DataTable dt = baseInfoBLL.GetBaseInfos('C', "CK");
            string[] result = new string[dt.Rows.Count];
            int i;
            foreach (DataRow row in dt.Rows)
            {
                i = dt.Rows.IndexOf(row);
                result[i] = row["Name"].ToString();
            }
            return result;
        }
        /// <summary>
        /// 设置是否为管理批次参与排序
        /// </summary>
        /// <returns></returns>
        public int Update_BatchMng(string mdcRoom)
        {
            return mdcRoomBLL.Update_BatchMng(mdcRoom);
        }
        /// <summary>
        /// 设置是否为管理批次参与排序
        /// </summary>
        /// <returns></returns>
        public int Update_BatchMng(MdcRoom mdcRoom)
        {
            return mdcRoomBLL.Update_BatchMng(mdcRoom);
        }
        /// <summary>
        /// 设置是否为管理批次参与排序
        /// </summary>
        /// <returns></returns>
        public int Update_BatchMng(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomBLL.Update_BatchMng(mdcRoom);
        }
        /// <summary>
        /// 设置是否为管理批次参与排序
        /// </summary>
        /// <returns></returns>
        public int Update_BatchMngChs(string mdcRoom)
        {
            return mdcChsRoomBLL.Update_BatchMng(mdcRoom);
        }

        /// <summary>
        /// 获得已经出库药品范围
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomNoStorageRange(string where)
        {
            return mdcChsRoomBLL.GetNoStorageRange(where);
        }

        /// <summary>
        /// 获得已经出库药品范围
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomNoStorageRange(string typeCode, string where)
        {
            return mdcChsRoomBLL.GetNoStorageRange(typeCode, where);
        }

        /// <summary>
        /// 零售管理查询出库药品范围
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomNoFraction(string where)
        {
            return mdcChsRoomBLL.GetNoFraction(where);
        }

        /// <summary>
        /// 零售管理药品范围
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomNoFraction(string typeCode, string where)
        {
            return mdcChsRoomBLL.GetNoFraction(typeCode, where);
        }

        /// <summary>
        /// 获得已经出库药品范围
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomNoOutPrice(string where)
        {
            return mdcChsRoomBLL.GetNoOutPrice(where);
        }

        /// <summary>
        /// 获得已经出库药品范围
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomNoOutPrice(string typeCode, string where)
        {
            return mdcChsRoomBLL.GetNoOutPrice(typeCode, where);
        }
        /// <summary>
        /// 获得未出库数据
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomUnSell(string where)
        {
            return mdcChsRoomBLL.GetUnSell(where);
        }
        /// <summary>
        /// 获得未出库数据
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomUnSell(string typeCode, string where)
        {
            return mdcChsRoomBLL.GetUnSell(typeCode, where);
        }
        /// <summary>
        /// 获得效期数据
        /// </summary>
        /// <param name="day">天数</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomEffectiving(int day, string where)
        {
            return mdcRoomBLL.GetEffectiving(day, where);
        }
        /// <summary>
        /// 获得效期数据
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="day">天数</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomEffectiving(string typeCode, int day, string where)
        {
            return mdcRoomBLL.GetEffectiving(typeCode, day, where);
        }
        /// <summary>
        /// 药品过期范围查询
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomEffectived(string where)
        {
            return mdcRoomBLL.GetEffectived(where);
        }
        /// <summary>
        /// 药品过期范围查询
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomEffectived(string typeCode, string where)
        {
            return mdcRoomBLL.GetEffectived(typeCode, where);
        }
        /// <summary>
        /// 获得已经出库药品范围
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomNoStorageRange(string where)
        {
            return mdcRoomBLL.GetNoStorageRange(where);
        }

        /// <summary>
        /// 获得已经出库药品范围
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomNoStorageRange(string typeCode, string where)
        {
            return mdcRoomBLL.GetNoStorageRange(typeCode, where);
        }

        /// <summary>
        /// 零售管理查询出库药品范围
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomNoFraction(string where)
        {
            return mdcRoomBLL.GetNoFraction(where);
        }

        /// <summary>
        /// 零售管理药品范围
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomNoFraction(string typeCode, string where)
        {
            return mdcRoomBLL.GetNoFraction(typeCode, where);
        }

        /// <summary>
        /// 获得已经出库药品范围
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomNoOutPrice(string where)
        {
            return mdcRoomBLL.GetNoOutPrice(where);
        }

        /// <summary>
        /// 获得已经出库药品范围
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomNoOutPrice(string typeCode, string where)
        {
            return mdcRoomBLL.GetNoOutPrice(typeCode, where);
        }
        /// <summary>
        /// 获得未出库数据
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcUnSell(string where)
        {
            return mdcRoomBLL.GetUnSell(where);
        }
        /// <summary>
        /// 获得未出库数据
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcUnSell(string typeCode, string where)
        {
            return mdcRoomBLL.GetUnSell(typeCode, where);
        }

        /// <summary>
        /// 通过通用名获得中药库存信息
        /// </summary>
        /// <param name="chsCode">通用名</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomByChsCode(string chsCode)
        {
            // Same ChsCodeLike wildcard rule, applied before the herbal stock lookup.
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;

            return mdcChsRoomBLL.GetMdcChsRoomByChsCode(chsCode);
        }
        /// <summary>
        /// 通过通用名获得零售药品库存信息
        /// </summary>
        /// <param name="chsCode">通用名</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomByChsCode(string chsCode, string where)
        {
            // Same ChsCodeLike wildcard rule. The where filter is passed through untouched.
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;

            return mdcRoomBLL.GetMdcRoomByChsCode(chsCode, where);
        }
        /// <summary>
        /// 获得药品库存信息
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoom(string where)
        {
            return mdcRoomBLL.GetMdcRoom(where);
        }
        /// <summary>
        /// 获得药品库存信息
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="typeCode">药品类型</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoom(string typeCode, string where)
        {
            return mdcRoomBLL.GetMdcRoom(typeCode, where);
        }

        /// <summary>
        /// 删除药品入药登记
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcRoom(string barCode)
        {
            // The stock-in history rows for the bar code are removed before the stock row itself.
            // The return value of the history delete is discarded, so only the stock-row delete
            // count reaches the caller. If the second call fails, the history is already gone,
            // because nothing here wraps both calls in one transaction.
            inStorageHistoryBLL.Delete(barCode);
            return mdcRoomBLL.Delete(barCode);
        }

        #region 药品批次管理
        /// <summary>
        /// 删除药品批次管理
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcBatch(string barCode)
        {
            return mdcBatchBLL.Delete(barCode);
        }
        /// <summary>
        /// 删除药品批次管理
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入药日期</param>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcBatch(string barCode, DateTime inDate)
        {
            return mdcBatchBLL.Delete(barCode, inDate);
        }
        /// <summary>
        /// 删除单品药批次管理
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入药日期</param>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcChsBatch(string barCode, DateTime inDate)
        {
            return mdcChsBatchBLL.Delete(barCode, inDate);
        }
        /// <summary>
        /// 删除药品入药历史记录
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入药日期</param>
        public void DeleteInStorageHisBatch(string barCode, DateTime inDate)
        {
            // Removes only the history for one bar code and stock-in date. The batch row itself is
            // left for DeleteMdcBatch.
            inStorageHistoryBLL.DeleteBatch(barCode, inDate);
        }
        /// <summary>
        /// 删除单品药入药历史记录
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入药日期</param>
        public void DeleteInChsStorageHisBatch(string barCode, DateTime inDate)
        {
            // Removes only the herbal history for one ID and stock-in date. The batch row is not
            // touched.
            inChsStorageHistoryBLL.Delete(barCode, inDate);
        }
        /// <summary>
        /// 根据药品条码取药品批次
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcBatch(string barCode)
        {
            return mdcBatchBLL.GetMdcBatch(barCode);
        }
        /// <summary>
        /// 取药品批次管理
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入药日期</param>
        /// <returns>MdcBatchView</returns>
        public MdcBatchView GetMdcBatch(string barCode, DateTime inDate)
        {
            return mdcBatchBLL.GetMdcBatch(barCode, inDate);
        }
        #endregion
        /// <summary>
        /// 通过药品ID获得信息
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoomByID(string id)
        {
            return mdcChsRoomBLL.GetMdcChsRoomByID(id);
        }
        /// <summary>
        /// 通过药品条码获得信息
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcRoomByBarCode(string barCode)
        {
            return mdcRoomBLL.GetMdcRoomByBarCode(barCode);
        }
        /// <summary>
        /// 删除单品药其入药登记
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcChsRoom(string id)
        {
            // Same order as DeleteMdcRoom: the herbal stock-in history goes first, then the stock
            // row. Only the stock-row result is returned.
            inChsStorageHistoryBLL.Delete(id);
            return mdcChsRoomBLL.Delete(id);
        }
        /// <summary>
        /// 获得单品药品库存信息
        /// </summary>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoom(string where)
        {
            return mdcChsRoomBLL.GetMdcChsRoom(where);
        }
        /// <summary>
        /// 获得单品药品库存信息
        /// </summary>
        /// <param name="typeCode">药品类型</param>
        /// <param name="where">条件</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsRoom(string typeCode, string where)
        {
            return mdcChsRoomBLL.GetMdcChsRoom(typeCode, where);
        }
        /// <summary>
        /// 删除单品药品批次管理
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>TRUE：成功</returns>
        public int DeleteMdcChsBatch(string id)
        {
            return mdcChsBatchBLL.Delete(id);
        }
        /// <summary>
        /// 根据药品ID取单品药品批次 
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetMdcChsBatch(string id)
        {
            return mdcChsBatchBLL.GetMdcChsBatch(id);
        }
        /// <summary>
        /// 取药品单品药批次管理
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <param name="inDate">入药日期</param>
        /// <returns>MdcChsBatchView</returns>
        public MdcChsBatchView GetMdcChsBatch(string id, DateTime inDate)
        {
            return mdcChsBatchBLL.GetMdcChsBatch(id, inDate);
        }
        #endregion

        #region 药品出库相关
        /// <summary>
        /// Outflow layers. They are also used by GetUnSellCount and the retail queries in earlier
        /// regions.
        /// </summary>
        RetailBLL retailBLL = new RetailBLL();
        RetailChsBLL retailChsBLL = new RetailChsBLL();

        /// <summary>
        /// 查修出库信息
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入药日期</param>
        /// <param name="preConsumptionIDCode">处方编码</param>
        /// <returns>查询结果</returns>
        public DataTable GetRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            return retailBLL.GetRetail(barCode, inDate, preConsumptionIDCode);
        }
        /// <summary>
        /// 查修出库信息
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>查询结果</returns>
        public DataTable GetRetail(string barCode)
        {
            return retailBLL.GetRetail(barCode);
        }
        /// <summary>
        /// 查修出库信息
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入药日期</param>
        /// <returns>查询结果</returns>
        public DataTable GetCheckRetail(string barCode, DateTime inDate)
        {
            return retailBLL.GetCheckRetail(barCode, inDate);
        }
        /// <summary>
        /// 查修出库信息
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入药日期</param>
        /// <param name="preConsumptionIDCode">处方编码</param>
        /// <returns>查询结果</returns>
        public DataTable GetSumRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            return retailBLL.GetSumRetail(barCode, inDate, preConsumptionIDCode);
        }
        /// <summary>
        /// 查修出库信息
        /// </summary>
        /// <param name="chsMdcID">药品ID</param>
        /// <param name="inDate">入药日期</param>
        /// <returns>查询结果</returns>
        public DataTable GetOutRetailChs(string chsMdcID, DateTime inDate)
        {
            return retailChsBLL.GetOutRetailChs(chsMdcID, inDate);
        }
        /// <summary>
        /// 查修出库信息
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入药日期</param>
        /// <returns>查询结果</returns>
        public DataTable GetOutRetail(string barCode, DateTime inDate)
        {
            return retailBLL.GetOutRetail(barCode, inDate);
        }
        /// <summary>
        /// 查修出库信息
        /// </summary>
        /// <param name="chsMdcID">药品ID</param>
        /// <param name="inDate">入药日期</param>
        /// <param name="preConsumptionIDCode">处方编码</param>
        /// <returns>查询结果</returns>
        public DataTable GetRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
        {
            return retailChsBLL.GetRetailChs(chsMdcID, inDate, preConsumptionIDCode);
        }
        /// <summary>
        /// 查修不整零售信息
        /// </summary>
        /// <param name="chsMdcID">药品ID</param>
        /// <param name="inDate">入药日期</param>
        /// <returns>查询结果</returns>
        public DataTable GetCheckRetailChs(string chsMdcID, DateTime inDate)
        {
            return retailChsBLL.GetCheckRetailChs(chsMdcID, inDate);
        }
        /// <summary>
        /// 查修出库信息
        /// </summary>
        /// <param name="chsMdcID">药品ID</param>
        /// <param name="inDate">入药日期</param>
        /// <param name="preConsumptionIDCode">处方编码</param>
        /// <returns>查询结果</returns>
        public DataTable GetSumRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
        {
            return retailChsBLL.GetSumRetailChs(chsMdcID, inDate, preConsumptionIDCode);
        }
        #endregion

        #region 药品入药相关
        /// <summary>
        /// History layers used by the deletes, the updates and the write-off inserts across several
        /// regions.
        /// </summary>
        InStorageHistoryBLL inStorageHistoryBLL = new InStorageHistoryBLL();
        InChsStorageHistoryBLL inChsStorageHistoryBLL = new InChsStorageHistoryBLL();

        /// <summary>
        /// 查修药品入药登记
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>查询结果</returns>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            return inStorageHistoryBLL.GetInStorageByBarCode(barCode);
        }
        /// <summary>
        /// 查修药品入药登记
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>查询结果</returns>
        public DataTable GetSumInStorageByBarCode(string barCode)
        {
            return inStorageHistoryBLL.GetSumInStorageByBarCode(barCode);
        }
        /// <summary>
        /// 查修中药药品入药登记
        /// </summary>
        /// <param name="chsMdcID">药品ID</param>
        /// <returns>查询结果</returns>
        public DataTable GetInChsStorageByChsMdcID(string chsMdcID)
        {
            return inChsStorageHistoryBLL.GetInChsStorageByChsMdcID(chsMdcID);
        }
        /// <summary>
        /// 查修中药药品入药登记
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>查询结果</returns>
        public DataTable GetSumInChsStorageByChsMdcID(string id)
        {
            return inChsStorageHistoryBLL.GetSumInChsStorageByChsMdcID(id);
        }
        #endregion

        #region 药品中药
        /// <summary>
        /// Herbal stock layer used throughout the class, including regions that appear before this
        /// declaration.
        /// </summary>
        MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        /// <summary>
        /// 药品库存表是否存在药品条码
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>TRUE：存在</returns>
        public bool IsMdcRoomExistBarCode(string barCode)
        {
            return mdcRoomBLL.IsExistBarCode(barCode);
        }
        /// <summary>
        /// 单品药药品库存表是否存在药品ID
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>TRUE：存在</returns>
        public bool IsMdcChsRoomExistID(string id)
        {
            return mdcChsRoomBLL.IsExistID(id);
        }
        /// <summary>
        /// 更新药品库存表
        /// </summary>
        /// <param name="mdcRoom">药品实体</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateMdcRoom(MdcRoom mdcRoom)
        {
            return mdcRoomBLL.Update(mdcRoom);
        }
        /// <summary>
        /// 更新单品药品药品库存表
        /// </summary>
        /// <param name="mdcRoom">药品实体</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateMdcChsRoom(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomBLL.Update(mdcRoom);
        }
        /// <summary>
        /// 插入数据药品库存表
        /// </summary>
        /// <param name="mdcRoom">药品实体</param>
        /// <returns>TRUE：成功</returns>
        public int InsertMdcRoom(MdcRoom mdcRoom)
        {
            return mdcRoomBLL.Insert(mdcRoom);
        }
        /// <summary>
        /// 插入数据单品药药品库存表
        /// </summary>
        /// <param name="mdcRoom">药品实体</param>
        /// <returns>TRUE：成功</returns>
        public int InsertMdcChsRoom(MdcChsRoom mdcRoom)
        {
            return mdcChsRoomBLL.Insert(mdcRoom);
        }
        /// <summary>
        /// 通过药品条码取得药品库存信息
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>MdcRoomView</returns>
        public MdcRoomView GetMdcRoomByCode(string barCode)
        {
            return mdcRoomBLL.GetMdcRoomByCode(barCode);
        }
        /// <summary>
        /// 取得新的单品药药品编号
        /// </summary>
        /// <returns>新的单品药药品编号</returns>
        public string GetNewMdcChsRoomID()
        {
            // New herbal IDs are the prefix plus a counter padded to six digits. For example, a
            // counter of 42 gives "SYS_000042". Once the counter reaches 1,000,000 the ID grows to
            // seven digits, and the width is no longer fixed.
            string format = "SYS_";
            // The same prefix is passed to GetNewID, so the next number is worked out within IDs
            // that carry this prefix.
            return format + mdcChsRoomBLL.GetNewID(format).ToString("000000");
        }
        /// <summary>
        /// 取得药品库存信息
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns>MdcChsRoomView</returns>
        public MdcChsRoomView GetMdcChsRoomByCode(string id)
        {
            return mdcChsRoomBLL.GetMdcChsRoomByCode(id);
        }
        /// <summary>
        /// 更新单品药批次信息
        /// </summary>
        /// <param name="mdcChsBatch">药品信息</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateMdcChsBatch(MdcChsBatch mdcChsBatch)
        {
            return mdcChsBatchBLL.Update(mdcChsBatch);
        }
        /// <summary>
        /// 更新药品批次信息
        /// </summary>
        /// <param name="mdcBatch">药品信息</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateMdcBatch(MdcBatch mdcBatch)
        {
            return mdcBatchBLL.Update(mdcBatch);
        }
        /// <summary>
        /// 更新药品批次信息
        /// </summary>
        /// <param name="mdcBatch">药品信息</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateMdcInStorageBatch(MdcBatch mdcBatch)
        {
            return inStorageHistoryBLL.Update(mdcBatch);
        }
        /// <summary>
        /// 更新药品批次信息
        /// </summary>
        /// <param name="mdcBatch">药品信息</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateMdcChsInStorageBatch(MdcChsBatch mdcBatch)
        {
            return inChsStorageHistoryBLL.Update(mdcBatch);
        }
        /// <summary>
        /// 获得药品出库记录（出库用）
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetRetailChs(string id)
        {
            return retailChsBLL.GetRetailChs(id);
        }
        /// <summary>
        /// 获得药品入库记录
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inStorageDate"></param>
        /// <returns></returns>
        public DataTable GetTrackBatch(string barCode, DateTime inStorageDate)
        {
            return inStorageHistoryBLL.GetTrackBatch(barCode, inStorageDate);
        }
        /// <summary>
        /// 获得单品药药品入库记录
        /// </summary>
        /// <param name="id"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public DataTable GetTrackChsBatch(string id, DateTime inDate)
        {
            return inChsStorageHistoryBLL.GetTrackChsBatch(id, inDate);
        }
        /// <summary>
        /// 西药查询出库信息
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public DataTable GetRetail(string barCode, DateTime inDate)
        {
            return retailBLL.GetRetail(barCode, inDate);
        }
        /// <summary>
        /// 中药查询出库信息
        /// </summary>
        /// <param name="chsMdcID"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public DataTable GetRetailChs(string chsMdcID, DateTime inDate)
        {
            return retailChsBLL.GetRetailChs(chsMdcID, inDate);
        }
        #endregion

        #region 药品报损相关

        #region 药品报损相关
        /// <summary>
        /// 根据药品条码取得西药批次管理表数据
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>DataTable</returns>
        public DataTable GetScrapsMdcBatchByBarCode(string barCode)
        {
            return mdcBatchBLL.GetScrapsMdcBatchByBarCode(barCode);
        }
        /// <summary>
        /// 根据通用名取得西药批次管理表数据
        /// </summary>
        /// <param name="chsCode">通用名</param>
        /// <returns>DataTable</returns>
        public DataTable GetScrapsMdcBatchByChsCode(string chsCode)
        {
            // Same ChsCodeLike wildcard rule, for the write-off batch search by generic name.
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;

            return mdcBatchBLL.GetScrapsMdcBatchByChsCode(chsCode);
        }
        /// <summary>
        /// 报损相关业务出库
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inStorage">入库日期</param>
        /// <param name="count">出库数量</param>
        public void ScrapsMdcOutStorage(string barCode, DateTime inStorage, int count)
        {
            // Write-off outflow takes whole units for packaged drugs. The herbal overload below
            // takes a float quantity.
            mdcBatchBLL.OutBatchStorage(barCode, inStorage, count);
        }
        /// <summary>
        /// 报损相关业务出库
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <param name="inStorage">入库日期</param>
        /// <param name="count">出库数量</param>
        public void ScrapsMdcChsOutStorage(string id, DateTime inStorage, float count)
        {
            // Herbal quantities are floats, so fractional amounts can be written off.
            mdcChsBatchBLL.OutBatchStorage(id, inStorage, count);
        }
        /// <summary>
        /// 插入报损入库明细表
        /// </summary>
        /// <param name="inStorageHistory">入库明细表实体类</param>
        public void ScrapsInStorage(InStorageHistory inStorageHistory)
        {
            // The return value of the insert is discarded, so the caller cannot see whether the
            // row was added.
            inStorageHistoryBLL.Insert(inStorageHistory);
        }
        /// <summary>
        /// 插入报损入库明细表
        /// </summary>
        /// <param name="inStorageHistory">入库明细表实体类【中药】</param>
        public void ScrapsInChsStorage(InChsStorageHistory inStorageHistory)
        {
            // Same as ScrapsInStorage: the insert result is not passed back.
            inChsStorageHistoryBLL.Insert(inStorageHistory);
        }
        /// <summary>
        /// 插入报损溢余药品
        /// </summary>
        /// <param name="mdcBatch">药品批次管理实体类</param>
        public void ScrapsInsertMdcBatch(MdcBatch mdcBatch)
        {
            // The batch key is the pair of bar code and stock-in date. A null BarCode on the
            // returned view means no batch exists yet for that pair.
            MdcBatchView oldMdc = mdcBatchBLL.GetMdcBatch(mdcBatch.BarCode, mdcBatch.InStorageDate);
            if (oldMdc.BarCode == null)
            {
                mdcBatchBLL.Intert(mdcBatch);
            }
            else
            {
                // A surplus for an existing batch is merged into it, not stored as a second row.
                // Both the current count and the stock-in count are added, so the update writes
                // the totals. For example, an old batch with Count 10 and InCount 20, plus a
                // surplus of 3, is saved as Count 13 and InCount 23.
                mdcBatch.Count += oldMdc.Count;
                mdcBatch.InCount += oldMdc.InCount;
                mdcBatchBLL.Update(mdcBatch);
            }
        }
        /// <summary>
        /// 插入报损溢余中药药品
        /// </summary>
        /// <param name="mdcBatch">药品批次管理实体类</param>
        public void ScrapsInsertMdcChsBatch(MdcChsBatch mdcBatch)
        {
            // Same merge rule as the packaged-drug version, keyed by herbal ID and stock-in date.
            // A null ID on the view means the batch is new.
            MdcChsBatchView oldMdc = mdcChsBatchBLL.GetMdcChsBatch(mdcBatch.ID, mdcBatch.InStorageDate);
            if (oldMdc.ID == null)
            {
                mdcChsBatchBLL.Intert(mdcBatch);
            }
            else
            {
                // Herbal counts can be fractional, as ScrapsMdcChsOutStorage takes a float. Adding
                // them accumulates into the existing batch, so a surplus of 2.5 on a Count of 4
                // saves 6.5.
                mdcBatch.Count += oldMdc.Count;
                mdcBatch.InCount += oldMdc.InCount;
                mdcChsBatchBLL.Update(mdcBatch);
            }
        }
        /// <summary>
        /// 存在药品入库情况
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入库日期</param>
        /// <returns>存在药品入库情况</returns>
        public bool IsScrapsInstorage(string barCode, DateTime inDate)
        {
            return inStorageHistoryBLL.IsInStore(barCode, inDate);
        }
        /// <summary>
        /// 存在药品入库情况
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <param name="inDate">入库日期</param>
        /// <returns>存在药品入库情况</returns>
        public bool IsScrapsInChsStorage(string id, DateTime inDate)
        {
            return inChsStorageHistoryBLL.IsInStore(id, inDate);
        }

        /// <summary>
        /// 根据ID获取单品药药品
        /// </summary>
        /// <param name="id">单品药ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetScrapsMdcChsBatchByID(string id)
        {
            return mdcChsBatchBLL.GetScrapsMdcChsBatchByID(id);
        }
        /// <summary>
        /// 根据通用名取得单品药药品
        /// </summary>
        /// <param name="chsCode">通用名</param>
        /// <returns>DataTable</returns>
        public DataTable GetScrapsMdcChsBatchByChsCode(string chsCode)
        {
            // Same ChsCodeLike wildcard rule, for the herbal write-off batch search.
            if (SysDispositionFCD.ChsCodeLike)
                chsCode = "%" + chsCode;

            return mdcChsBatchBLL.GetScrapsMdcChsBatchByChsCode(chsCode);
        }

        /// <summary>
        /// 更改药瓶条码报损相关业务
        /// </summary>
        /// <param name="oldBarCode">原药瓶条码</param>
        /// <param name="newBarCode">新药瓶条码</param>
        /// <returns>TRUE：成功</returns>
        public int UpdateBarCode(string oldBarCode, string newBarCode)
        {
            // The bar code is changed through the stock-room layer alone. Batch, price and history
            // rows that hold the old code are not changed by this method.
            return mdcRoomBLL.UpdateBarCode(oldBarCode, newBarCode);
        }
        #endregion
        #endregion

        #endregion
        #endregion
    }
}
