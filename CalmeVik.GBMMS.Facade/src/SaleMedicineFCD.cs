/*
 * The wholesale front desk's facade (011 SaleMedicine), which the first commit lacks. Wholesale
 * sells like the retail desk, so it is the retail SellMedicineFCD with the wholesale members on
 * top: sale numbers "SX"/"SZ" + date + 4-digit sequence, the pending sale lines of MdcSale /
 * MdcChsSale, and the day's wholesale takings and returns.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Facade
{
    public class SaleMedicineFCD : SellMedicineFCD
    {
        private ConsumptionBLL saleConsumptionBLL = new ConsumptionBLL();
        private ConsumptionPayBLL saleConsumptionPayBLL = new ConsumptionPayBLL();
        private MdcSaleBLL mdcSaleBLL = new MdcSaleBLL();
        private MdcChsSaleBLL mdcChsSaleBLL = new MdcChsSaleBLL();
        private MdcChsBatchBLL saleChsBatchBLL = new MdcChsBatchBLL();
        private ReturnedMedicineBLL saleReturnedMedicineBLL = new ReturnedMedicineBLL();

        /// <summary>
        /// 生成西药批发单号: SX + yyyyMMdd + 4-digit sequence of the day
        /// </summary>
        public string GetNewMdcSaleID()
        {
            return GetNewSaleID("SX");
        }

        /// <summary>
        /// 生成中药批发单号: SZ + yyyyMMdd + 4-digit sequence of the day
        /// </summary>
        public string GetNewMdcChsSaleID()
        {
            return GetNewSaleID("SZ");
        }

        private string GetNewSaleID(string prefix)
        {
            string id = prefix + DateTime.Now.ToString("yyyyMMdd");
            return id + (saleConsumptionBLL.GetMaxID(id) + 1).ToString("0000");
        }

        /// <summary>
        /// 修改批发中的西药行(价格、数量、折扣)
        /// </summary>
        public int UpdateMdcSale(string barCode, float outPrice, int sellCount, int discount)
        {
            return mdcSaleBLL.Update(barCode, outPrice, sellCount, discount);
        }

        /// <summary>
        /// 修改批发中的中药行(价格、数量、折扣)
        /// </summary>
        public int UpdateMdcChsSale(string chsMdcID, float outPrice, float sellCount, int discount)
        {
            return mdcChsSaleBLL.Update(chsMdcID, outPrice, sellCount, discount);
        }

        /// <summary>
        /// 当日某收银员的西药批发收款(按付款方式: PayWayName, PaySum)
        /// </summary>
        public DataTable GetPayMdcSaleSum(DateTime date, string worker)
        {
            return saleConsumptionPayBLL.GetPayMdcSale(date, worker);
        }

        /// <summary>
        /// 当日某收银员的中药批发收款(按付款方式: PayWayName, PaySum)
        /// </summary>
        public DataTable GetPayChsMdcSaleSum(DateTime date, string worker)
        {
            return saleConsumptionPayBLL.GetPayChsMdcSale(date, worker);
        }

        /// <summary>
        /// 当日某收银员退掉的往日西药批发单(SX)金额
        /// </summary>
        public new decimal GetMdcReturnSum(string worker)
        {
            return saleReturnedMedicineBLL.GetReturnMdcSum(worker, true);
        }

        /// <summary>
        /// 当日某收银员退掉的往日中药批发单(SZ)金额
        /// </summary>
        public new decimal GetMdcChsReturnSum(string worker)
        {
            return saleReturnedMedicineBLL.GetReturnMdcChsSum(worker, true);
        }

        /// <summary>
        /// 中药的批次: Code is the batch's InStorageDate as text, Tag its MdcChsBatch row that the
        /// sale list's BatchInfo cell takes.
        /// </summary>
        public Bind[] GetMdcChsBatchList(string chsMdcID)
        {
            DataTable batches = saleChsBatchBLL.GetMdcChsBatch(chsMdcID);
            Bind[] binds = new Bind[batches.Rows.Count];
            for (int i = 0; i < batches.Rows.Count; i++)
            {
                DataRow row = batches.Rows[i];
                string name = string.Format("批号:{0} 入库:{1} 库存:{2} 价格:{3}", row["BatchNumber"], row["InStorageDate"], row["Count"], row["OutPrice"]);
                binds[i] = new Bind(name, row["InStorageDate"].ToString(), row);
            }
            return binds;
        }
    }
}
