/*
 * Business-layer wrapper over RetailDAL for retail and sale records. It handles unpaid counts,
 * lookups by bar code, date and consumption id, searches, and batch backup. Most methods forward
 * to the DAL. FindSell and FindSale instead prepend a fixed Consumption.ID prefix condition, so
 * one DAL search serves two record families.
 */
using System;
using System.Data;


using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;


namespace CalmeVik.GBMMS.BLL
{
    public class RetailBLL
    {
        /// <summary>
        /// One DAL instance per BLL object, used by every method.
        /// </summary>
        private RetailDAL retailDAL = new RetailDAL();

         /// <summary>
        /// 获取所有没收费的药品数
        /// </summary>
        /// <returns></returns>
        public int GetUnSellCount()
        {
            return retailDAL.GetUnSellCount();
        }

        /// <summary>
        /// 根据处方ID获取对应的零售信息
        /// </summary>
        /// <param name="consumptionID"></param>
        /// <returns></returns>
        public DataTable GetRetailList(string consumptionID)
        {
            return retailDAL.GetRetailList(consumptionID);
        }

        public int Update(string id, string barCode, string consumptionID, int count, DateTime inDate)
        {
            return retailDAL.Update(id, barCode, consumptionID, count, inDate);
        }
        public int Delete()
        {
            return retailDAL.Delete();
        }

        public int Delete(string barCode, DateTime inDate)
        {
            return retailDAL.Delete(barCode, inDate);
        }

        public DataTable GetRetail(string barCode)
        {
            return retailDAL.GetRetail(barCode);
        }

        /// <summary>
        /// preConsumptionIDCode is the fixed head of consumption ids, so the DAL can restrict the
        /// rows to one family of documents. The overloads without it do not narrow by id head.
        /// </summary>
        public DataTable GetRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            return retailDAL.GetRetail(barCode, inDate, preConsumptionIDCode);
        }

        public DataTable GetCheckRetail(string barCode, DateTime inDate)
        {
            return retailDAL.GetCheckRetail(barCode, inDate);
        }

        public DataTable GetOutRetail(string barCode, DateTime inDate)
        {

            return retailDAL.GetOutRetail(barCode, inDate);
        }

        public DataTable GetReturnMedicine(string consumptionID)
        {
            return retailDAL.GetReturnMedicine(consumptionID);
        }
        /// <summary>
        /// 将零售信息插入零售表以备查询
        /// </summary>
        /// <param name="retail"></param>
        /// <returns></returns>
        public int Insert(Retail retail)
        {
            return retailDAL.Insert(retail);
        }

        public DataTable GetRetail(string barCode, DateTime inDate)
        {
            return retailDAL.GetRetail(barCode, inDate);
        }

        /// <summary>
        /// The caller's text is appended directly after the prefix condition with no space or
        /// connector. It should therefore start with something like " AND ...". For example, " AND
        /// x" becomes "Consumption.ID LIKE 'X%' AND x". An empty string leaves only the prefix
        /// filter.
        /// </summary>
        public DataTable FindSell(string where)
        {
            return retailDAL.FindSell("Consumption.ID LIKE 'X%'" + where);
        }

        /// <summary>
        /// Same search with the prefix 'SX%'. Ids starting with "SX" do not match 'X%', so FindSell
        /// and FindSale return separate sets.
        /// </summary>
        public DataTable FindSale(string where)
        {
            return retailDAL.FindSell("Consumption.ID LIKE 'SX%'" + where);
        }

        /// <summary>
        /// Unlike FindSell, the filter text is passed on with no prefix added.
        /// </summary>
        public DataTable FindOutStorage(string where)
        {
            return retailDAL.FindOutStorage(where);
        }

        /// <summary>
        /// 获取视图，统计表MdcStorage外键mdcID未关联时的个数
        /// </summary>
        /// <param name="barCode">药品编码</param>
        /// <param name="inDate">入库日期</param>
        /// <param name="preConsumptionIDCode">零售单据号的固定头</param>
        /// <returns>视图</returns>
        public DataTable GetSumRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            return retailDAL.GetSumRetail(barCode, inDate, preConsumptionIDCode);
        }

        //备份本批次数据
        public int BackUpCurBatch()
        {
            return retailDAL.BackUpCurBatch();
        }

        //恢复备份数据
        public int RestoreCurBatch()
        {
            return retailDAL.RestoreCurBatch();
        }

        //清空备份
        public int DropCurBatch()
        {
            return retailDAL.DropCurBatch();
        }
    }
}
