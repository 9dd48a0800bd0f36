using System;
using System.Data;


using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;


namespace CalmeVik.GBMMS.BLL
{
    public class RetailBLL
    {
        private RetailDAL retailBLL = new RetailDAL();

         /// <summary>
        /// 获取所有没收费的药品数
        /// </summary>
        /// <returns></returns>
        public int GetUnSellCount()
        {
            return retailBLL.GetUnSellCount();
        }

        /// <summary>
        /// 根据处方ID获取对应的零售信息
        /// </summary>
        /// <param name="consumptionID"></param>
        /// <returns></returns>
        public DataTable GetRetailList(string consumptionID)
        {
            return retailBLL.GetRetailList(consumptionID);
        }

        public int Update(string id, string barCode, string consumptionID, int count, DateTime inDate)
        {
            return retailBLL.Update(id, barCode, consumptionID, count, inDate);
        }
        public int Delete()
        {
            return retailBLL.Delete();
        }

        public int Delete(string barCode, DateTime inDate)
        {
            return retailBLL.Delete(barCode, inDate);
        }

        public DataTable GetRetail(string barCode)
        {
            return retailBLL.GetRetail(barCode);
        }

        public DataTable GetRetail(string barCode, DateTime inDate, string preConsumptionIDCode)
        {
            return retailBLL.GetRetail(barCode, inDate, preConsumptionIDCode);
        }

        public DataTable GetCheckRetail(string barCode, DateTime inDate)
        {
            return retailBLL.GetCheckRetail(barCode, inDate);
        }

        public DataTable GetOutRetail(string barCode, DateTime inDate)
        {

            return retailBLL.GetOutRetail(barCode, inDate);
        }

        public DataTable GetReturnMedicine(string consumptionID)
        {
            return retailBLL.GetReturnMedicine(consumptionID);
        }
        /// <summary>
        /// 将零售信息插入零售表以备查询
        /// </summary>
        /// <param name="retail"></param>
        /// <returns></returns>
        public int Insert(Retail retail)
        {
            return retailBLL.Insert(retail);
        }

        public DataTable GetRetail(string barCode, DateTime inDate)
        {
            return retailBLL.GetRetail(barCode, inDate);
        }

        public DataTable FindSell(string where)
        {
            return retailBLL.FindSell("Consumption.ID LIKE 'X%'" + where);
        }

        public DataTable FindSale(string where)
        {
            return retailBLL.FindSell("Consumption.ID LIKE 'SX%'" + where);
        }

        public DataTable FindOutStorage(string where)
        {
            return retailBLL.FindOutStorage(where);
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
            return retailBLL.GetSumRetail(barCode, inDate, preConsumptionIDCode);
        }

        //备份本批次数据
        public int BackUpCurBatch()
        {
            return retailBLL.BackUpCurBatch();
        }

        //恢复备份数据
        public int RestoreCurBatch()
        {
            return retailBLL.RestoreCurBatch();
        }

        //清空备份
        public int DropCurBatch()
        {
            return retailBLL.DropCurBatch();
        }
    }
}
