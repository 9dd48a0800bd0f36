/*
 * Stock-check facade that builds the serial numbers of check records and applies the gap between
 * book and counted stock to western batches (keyed by barcode) or herbal batches (keyed by ID).
 * Checking a whole medicine hands the Retail or RetailChs record to the batch classes' OutSell.
 * Checking one batch first passes the counted number to OutBatchStorage and then inserts the
 * record itself. The many listing queries go straight to CheckStorageBLL. Lookups by code add a
 * leading wildcard when the ChsCodeLike setting is on.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// 库存盘点
    /// 盘点记录为零售流水(单号 PX/PZ 开头),其数量为账面数减实盘数
    /// </summary>
    public class CheckStorageFCD
    {
        /// <summary>
        /// Each facade instance creates its own BLL objects; none is shared with other instances.
        /// </summary>
        private CheckStorageBLL checkStorageBLL = new CheckStorageBLL();
        private ConsumptionBLL consumptionBLL = new ConsumptionBLL();
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        private RetailBLL retailBLL = new RetailBLL();
        private RetailChsBLL retailChsBLL = new RetailChsBLL();

        /// <summary>
        /// 取得西药盘点流水号
        /// </summary>
        public string GetNewMdcConsumptionID()
        {
            // The prefix is PX01 plus a two-digit year, then month and day, followed by a
            // four-digit sequence. For example, if GetMaxID returns 12 for the prefix, the ID ends
            // in 0013. The format "0000" pads but never cuts, so a value past 9999 gives five
            // digits.
            string strID = "PX01" + DateTime.Now.ToString("yyMMdd");
            int maxID = consumptionBLL.GetMaxID(strID);
            maxID++;
            return strID + maxID.ToString("0000");
        }

        /// <summary>
        /// 取得中药盘点流水号
        /// </summary>
        public string GetNewMdcChsConsumptionID()
        {
            // Same scheme as GetNewMdcConsumptionID with the prefix PZ01; only the prefix passed
            // to GetMaxID differs.
            string strID = "PZ01" + DateTime.Now.ToString("yyMMdd");
            int maxID = consumptionBLL.GetMaxID(strID);
            maxID++;
            return strID + maxID.ToString("0000");
        }

        /// <summary>
        /// 插入盘点流水帐
        /// </summary>
        public int InsertConsumption(Consumption consumption)
        {
            return consumptionBLL.Insert(consumption);
        }

        /// <summary>
        /// 按药品盘点:盘点差额(账面数-实盘数)按出售方式出库
        /// </summary>
        public void CheckOutStorage(Retail retail)
        {
            // retail.Count is the quantity taken out, and the same record goes to OutSell. Unlike
            // CheckOutBatchStorage, no separate retailBLL.Insert is made here.
            mdcBatchBLL.OutSell(retail.BarCode, retail.Count, retail);
        }

        /// <summary>
        /// 按批次盘点:批次库存改为实盘数,并记录盘点差额
        /// </summary>
        public void CheckOutBatchStorage(Retail retail, int checkCount)
        {
            // The batch is chosen by barcode together with its in-storage date. The stock update
            // runs before the insert, so if OutBatchStorage throws, no record is written.
            mdcBatchBLL.OutBatchStorage(retail.BarCode, retail.InStorageDate, checkCount);
            retailBLL.Insert(retail);
        }

        public void CheckOutChsStorage(RetailChs retail)
        {
            // Herbal form of CheckOutStorage, keyed by ChsMdcID, with a count that may be
            // fractional.
            mdcChsBatchBLL.OutSell(retail.ChsMdcID, retail.Count, retail);
        }

        public void CheckOutBatchChsStorage(RetailChs retail, float checkCount)
        {
            // Herbal form of CheckOutBatchStorage, with a fractional counted quantity and the same
            // order of update first, insert second.
            mdcChsBatchBLL.OutBatchStorage(retail.ChsMdcID, retail.InStorageDate, checkCount);
            retailChsBLL.Insert(retail);
        }

        public DataTable GetMdcUnCheckStorageItem(string barCode)
        {
            // The query methods below are pass-throughs. They differ only in filtering by type
            // code, date range, barcode, herbal ID or code, and CheckStorageBLL does that
            // filtering.
            return checkStorageBLL.GetUnCheckStorageItem(barCode);
        }

        public DataTable GetCheckBatchStorageItem(string barCode, DateTime inStorage)
        {
            return checkStorageBLL.GetCheckBatchStorageItem(barCode, inStorage);
        }

        public DataTable GetCheckBatchChsStorageItem(string id, DateTime inStorageDate)
        {
            return checkStorageBLL.GetCheckBatchChsStorageItem(id, inStorageDate);
        }

        public DataTable GetMdcUnCheckStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetUnCheckStorage(startDate, endDate);
        }

        public DataTable GetMdcUnCheckStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetUnCheckStorage(typeCode, startDate, endDate);
        }

        public DataTable GetMdcCheckedStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetCheckedStorage(startDate, endDate);
        }

        public DataTable GetMdcCheckedStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetCheckedStorage(typeCode, startDate, endDate);
        }

        public DataTable GetMdcChsUnCheckStorage(string id)
        {
            return checkStorageBLL.GetChsUnCheckStorage(id);
        }

        public DataTable GetMdcChsUnCheckStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetChsUnCheckStorage(startDate, endDate);
        }

        public DataTable GetMdcChsUnCheckStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetChsUnCheckStorage(typeCode, startDate, endDate);
        }

        public DataTable GetCheckChsStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetCheckChsStorage(startDate, endDate);
        }

        public DataTable GetCheckChsStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetCheckChsStorage(typeCode, startDate, endDate);
        }

        public DataTable GetUnCheckStorageByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetUnCheckStorageByBarCode(barCode, startDate, endDate);
        }

        public DataTable GetCheckStorageByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetCheckStorageByBarCode(barCode, startDate, endDate);
        }

        public DataTable GetUnCheckChsStorageByID(string id, DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetUnCheckChsStorageByID(id, startDate, endDate);
        }

        public DataTable GetCheckChsStorageByID(string id, DateTime startDate, DateTime endDate)
        {
            return checkStorageBLL.GetCheckChsStorageByID(id, startDate, endDate);
        }

        public DataTable GetUnCheckStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            // With ChsCodeLike on, the code gets a leading %, the SQL LIKE wildcard for any run of
            // characters; for example, 'dg' becomes '%dg'. With the setting off, the code is
            // passed unchanged.
            if (SysDispositionFCD.ChsCodeLike)
                code = "%" + code;
            return checkStorageBLL.GetUnCheckStorageByCode(code, startDate, endDate);
        }

        public DataTable GetCheckStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            if (SysDispositionFCD.ChsCodeLike)
                code = "%" + code;
            return checkStorageBLL.GetCheckStorageByCode(code, startDate, endDate);
        }

        public DataTable GetUnCheckChsStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            // Same ChsCodeLike prefixing as GetUnCheckStorageByCode, here for herbal items not yet
            // checked.
            if (SysDispositionFCD.ChsCodeLike)
                code = "%" + code;
            return checkStorageBLL.GetUnCheckChsStorageByCode(code, startDate, endDate);
        }

        public DataTable GetCheckChsStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            // Same ChsCodeLike prefixing, here for herbal items already checked.
            if (SysDispositionFCD.ChsCodeLike)
                code = "%" + code;
            return checkStorageBLL.GetCheckChsStorageByCode(code, startDate, endDate);
        }
    }
}
