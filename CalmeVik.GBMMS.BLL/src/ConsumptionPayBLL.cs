/*
 * Business layer over ConsumptionPayDAL for consumption payment rows. Most methods pass straight
 * through to the DAL. ReturnPay walks one consumption's payment rows and lowers them until a
 * refund is absorbed. The four GetPay methods build Access-style where clauses that pick one
 * worker's payments on one day for IDs with a given prefix.
 */
using System;
using System.Data;

using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    public class ConsumptionPayBLL
    {
        /// <summary>
        /// One DAL instance, created with each ConsumptionPayBLL and shared by every method.
        /// </summary>
        ConsumptionPayDAL consumptionPayDAL = new ConsumptionPayDAL();

        public int Delete()
        {
            return consumptionPayDAL.Delete();
        }

        public int Insert(ConsumptionPay consumptionPay)
        {
            return consumptionPayDAL.Insert(consumptionPay);
        }

        public int Update(string consumptionID, float pay, string payWay)
        {
            return consumptionPayDAL.Update(consumptionID, pay, payWay);
        }

        /// <summary>
        /// Spreads a refund over the payment rows in the order the DAL returns them. Example: rows
        /// of 30 and 50 with pay 40. The first row drops to 0 and pay becomes 10; the second
        /// becomes 40 and the loop stops. If pay is larger than all rows together, every row ends
        /// at 0.
        /// </summary>
        public void ReturnPay(string consumptionID, float pay)
        {
            DataTable dt = consumptionPayDAL.GetConsumptionPayDAL(consumptionID);
            foreach (DataRow dr in dt.Rows)
            {
                float outPay = float.Parse(dr["Pay"].ToString());
                string payWay = dr["PayWay"].ToString();
                //退货两种情况，退掉几次的支付
                if (outPay <= pay)
                {
                    pay -= outPay;
                    // Rows are addressed by consumptionID plus payWay, so each pay way is written
                    // on its own.
                    consumptionPayDAL.Update(consumptionID, 0, payWay);
                }
                else
                {
                    outPay = outPay - pay;
                    consumptionPayDAL.Update(consumptionID, outPay, payWay);
                    break;
                }

            }
        }

        public DataTable GetPayMdcSale(DateTime date, string worker)
        {
            // The four GetPay methods differ only in the ID prefix pattern. Single quotes in
            // worker are doubled, and null becomes an empty name. date.Date is formatted with the
            // current culture and read back by Cdate.
            string where = string.Format("where ID like 'SX%'and PayDate=Cdate('{0}') and Consumption.Worker='{1}'", date.Date, (worker ?? "").Replace("'", "''"));
            return consumptionPayDAL.GetPay(where);
        }

        public DataTable GetPayChsMdcSale(DateTime date, string worker)
        {
            string where = string.Format("where ID like 'SZ%'and PayDate=Cdate('{0}') and Consumption.Worker='{1}'", date.Date, (worker ?? "").Replace("'", "''"));
            return consumptionPayDAL.GetPay(where);
        }

        public DataTable GetPayMdc(DateTime date, string worker)
        {
            string where = string.Format("where ID like 'X%'and PayDate=Cdate('{0}') and Consumption.Worker='{1}'", date.Date, (worker ?? "").Replace("'", "''"));
            return consumptionPayDAL.GetPay(where);
        }

        public DataTable GetPayChsMdc(DateTime date, string worker)
        {
            string where = string.Format("where ID like 'Z%'and PayDate=Cdate('{0}') and Consumption.Worker='{1}'", date.Date, (worker ?? "").Replace("'", "''"));
            return consumptionPayDAL.GetPay(where);
        }

        public int BackUpCurBatch()
        {
            return consumptionPayDAL.BackUpCurBatch();
        }

        public int RestoreCurBatch()
        {
            return consumptionPayDAL.RestoreCurBatch();
        }

        public int DropCurBatch()
        {
            return consumptionPayDAL.DropCurBatch();
        }



    }
}
