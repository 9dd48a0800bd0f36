/*
 * Business layer for sale flow records and their guide records, forwarding each call to one
 * ConsumptionDAL instance. The only logic of its own is GetMaxID. It reads the "MaxID" text the
 * DAL returns for a sub ID and cuts the numeric sequence out of it at a fixed position chosen by
 * the sub ID's first letter. Backup, restore and drop of the current batch come in matching sets,
 * one for the sale rows and one for the guide rows. This class imposes no order between those
 * calls.
 */
using System;
using CalmeVik.GBMMS.DAL;
using System.Data;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{ 
    /// <summary>
    /// ConsumptionBLL 的摘要说明
    /// 销售流水帐BLL
    /// </summary>
    public class ConsumptionBLL
	{
        #region 构造函数
        public ConsumptionBLL()
		{}
		#endregion
        /// <summary>
        /// Single DAL instance used by every method, created when the BLL is constructed.
        /// </summary>
        private ConsumptionDAL consumptionDAL = new ConsumptionDAL();

        /// <summary>
        /// 清空零售流水表.
        /// </summary>
        /// <returns>清空零售流水表</returns>
        public int Delete()
        {
            return consumptionDAL.Delete();
        }

        /// <summary>
        /// 获得药品零售单Id
        /// </summary>
        /// <param name="subID">药品零售单编号</param>
        /// <returns>药品零售单Id</returns>
        public int GetNewMdcConsumptionID(string subID)
        {
            // Returns the largest stored sequence number unchanged, not the next one, so adding
            // one is left to the caller; the Chs variant below behaves the same.
            return GetMaxID(subID);
        }

        /// <summary>
        /// 获得中西药品零售单Id
        /// </summary>
        /// <param name="subID">中西药品零售单编号</param>
        /// <returns>中西药品零售单Id</returns>
        public int GetNewMdcChsConsumptionID(string subID)
        {
            return GetMaxID(subID);
        }

        /// <summary>
        /// 得到当前数据库中最大编号
        /// </summary>
        /// <param name="subID">subID,得到当前数据库中最大编号</param>
        /// <returns>当前数据库中最大编号id</returns>
        public int GetMaxID(string subID)
        {
            // Stays 0 when the DAL gives no row or an empty MaxID, so a first call returns 0.
            int id = 0;
            DataTable maxId = consumptionDAL.GetMaxID(subID);
            if (maxId.Rows.Count > 0)
            {
                string currentId = maxId.Rows[0]["MaxID"].ToString();
                if (currentId != "")
                {
                    // Sub IDs starting with "C", "P" or "S" keep a four-digit sequence at index
                    // 10, and any other prefix a five-digit one at index 9. Both end at index 13,
                    // so the MaxID text must be at least 14 characters or Substring throws.
                    // Example: MaxID "Pxxxxxxxxx0042" with a subID starting "P" gives 42. Once a
                    // MaxID exists, an empty subID throws here.
                    if (subID.Substring(0, 1).Equals("C") | subID.Substring(0, 1).Equals("P") | subID.Substring(0, 1).Equals("S"))//C为药品摘要;P为药品手动零售;S为批发;
                        id = int.Parse(currentId.Substring(10, 4));
                    else//A为零售流水号;
                        id = int.Parse(currentId.Substring(9, 5));
                }
            }
            return id;
        }

        /// <summary>
        /// 插入销售流水帐
        /// </summary>
        /// <param name="consumption">销售流水帐实体类</param>
        /// <returns>插入的行数</returns>
        public int Insert(Consumption consumption)
        {
            return consumptionDAL.Insert(consumption);
        }

         /// <summary>
        /// 处理实际返款
        /// </summary>
        /// <param name="consumption">销售流水帐实体类</param>
        /// <returns>处理实际返款</returns>
        public int ReturnConsumption(Consumption consumption)
         {
             return consumptionDAL.ReturnConsumption(consumption);
         }

        /// <summary>
        /// 临时备份零售单药品
        /// </summary>
        /// <param name="isMdc">是否为药品(true为药品;false为中西药)</param>
        /// <returns></returns>
        public int BackUpCurBatch(bool isMdc)
        {
            // isMdc is passed through as is; what it changes is decided in the DAL.
            return consumptionDAL.BackUpCurBatch(isMdc);
        }

        /// <summary>
        /// 还原零售单
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatch()
        {
            return consumptionDAL.RestoreCurBatch();
        }
        /// <summary>
        /// 删除零售单备份
        /// </summary>
        /// <returns></returns>
        public int DropCurBatch()
        {
            return consumptionDAL.DropCurBatch();
        }

        /// <summary>
        ///插入导购记录 
        /// </summary>
        /// <param name="ConsumptionID">销售流水号</param>
        /// <param name="guider">导购员</param>
        /// <returns>插入行数</returns>
        public int InsertGuideRecord(string ConsumptionID, int guider)
        {
            return consumptionDAL.InsertGuideRecord(ConsumptionID, guider);
        }

        /// <summary>
        /// 清空零售流水表.
        /// </summary>
        /// <returns>清空零售流水表</returns>
        public int DeleteGuideRecord()
        {
            return consumptionDAL.DeleteGuideRecord();
        }

        /// <summary>
        /// 临时备份零售单药品
        /// </summary>
        /// <returns></returns>
        public int BackUpCurBatchGuideRecord()
        {
            // Guide records go through their own backup, restore and drop calls; none of the
            // sale-row calls above touch them from this class.
            return consumptionDAL.BackUpCurBatchGuideRecord();
        }

        /// <summary>
        /// 还原零售单
        /// </summary>
        /// <returns></returns>
        public int RestoreCurBatchGuideRecord()
        {
            return consumptionDAL.RestoreCurBatchGuideRecord();
        }
        /// <summary>
        /// 删除零售单备份
        /// </summary>
        /// <returns></returns>
        public int DropCurBatchGuideRecord()
        {
            return consumptionDAL.DropCurBatchGuideRecord();
        }
	}
}
