/*
 * Facade over several business-logic objects used when medicine is returned. It reads the sold
 * lines of a consumption and fills the computed columns of each return row in a grid. It then
 * stores a return record and exposes the calls that put stock back, adjust retail and consumption
 * records, refund payments and correct member-card balances and points. Two parallel paths exist:
 * one runs through the batch and retail objects and one through their Chs counterparts, which take
 * a float count where the other path takes an int. Apart from the BLL fields, the class keeps no
 * state between calls.
 */
using System;
using CalmeVik.GBMMS.Model;
using System.Windows.Forms;
using System.Data;
using CalmeVik.GBMMS.BLL;

namespace CalmeVik.GBMMS.Facade
{
    public class ReturnedMedicineFCD
    {
        /// <summary>
        /// Each field is created once per facade instance and reused by the wrapper methods below;
        /// the Chs fields serve the parallel path.
        /// </summary>
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        private RetailBLL retailBLL = new RetailBLL();
        private RetailChsBLL retailChsBLL = new RetailChsBLL();
        private ConsumptionBLL consumptionBLL = new ConsumptionBLL();
        private ConsumptionPayBLL consumptionPayBLL = new ConsumptionPayBLL();
        private MemberCardBLL memberCardBLL = new MemberCardBLL();

        /// <summary>
        /// Passes a member top-up record straight to the member-card logic and returns its integer
        /// result.
        /// </summary>
        public int MemberCardFillCash(MemberFillCash cash)
        {
            return memberCardBLL.InsertMemberFillCash(cash);
        }
        /// <summary>
        /// 计算退药信息表信息
        /// </summary>
        public void ComputeRow(DataGridViewRow curRow)
        {
            #region 计算
            float outPrice = 0;
            if (curRow.Cells["OutPrice"].Value.ToString() != "")
                outPrice = float.Parse(curRow.Cells["OutPrice"].Value.ToString());

            float inPrice = 0;
            if (curRow.Cells["InPrice"].Value.ToString() != "")
                inPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());

            float returnCount = 0;
            if (curRow.Cells["ReturnCount"].Value != null)
                if (curRow.Cells["ReturnCount"].Value.ToString() != "")
                    returnCount = float.Parse(curRow.Cells["ReturnCount"].Value.ToString());

            // Discount is stored as a percentage, so 80 becomes 0.8. OutPrice 12.5 with
            // ReturnCount 2 gives SUM 12.5 × 2 × 0.8 = 20.
            float discount = float.Parse(curRow.Cells["Discount"].Value.ToString()) / 100;

            curRow.Cells["SUM"].Value = outPrice * returnCount * discount;
            // Cost leaves out the discount and uses the purchase price only.
            curRow.Cells["Cost"].Value = inPrice * returnCount;

            // IsFraction must parse as a boolean; when it is false, Fraction is set to 0.
            if (bool.Parse(curRow.Cells["IsFraction"].Value.ToString()))
            {
                float fractionBase = 0;
                if (curRow.Cells["FractionBase"].Value != null)
                {
                    fractionBase = float.Parse(curRow.Cells["FractionBase"].Value.ToString());
                }
                // Comparing the two-decimal text skips any base that rounds to 0.00, which avoids
                // dividing by zero; in that case Fraction keeps whatever value it already had.
                // With SUM 20 and FractionBase 3, the quotient 6.67 is truncated to 6.
                if (fractionBase.ToString("0.00") != "0.00")
                    curRow.Cells["Fraction"].Value = 
                    Math.Truncate(Convert.ToDecimal(float.Parse(curRow.Cells["SUM"].Value.ToString()) / fractionBase));
            }
            else
                curRow.Cells["Fraction"].Value = 0;
            
            #endregion
        }

        /// <summary>
        /// Copies the edited row into a ReturnedMedicine record and inserts it. Every cell read
        /// here must be non-null and parseable, ReturnCount included, so the empty-count fallback
        /// in ComputeRow does not apply here.
        /// </summary>
        public void SaveReturnedMedicine(DataGridViewRow dataRow,string reason)
        {
            ReturnedMedicineBLL returnedMedicineBLL = new ReturnedMedicineBLL();
            ReturnedMedicine  returned = new ReturnedMedicine();

            returned.ConsumptionID = dataRow.Cells["ConsumptionID"].Value.ToString();
            returned.Count = float.Parse(dataRow.Cells["ReturnCount"].Value.ToString());
            returned.Discount = float.Parse(dataRow.Cells["Discount"].Value.ToString());
            returned.InPrice = float.Parse(dataRow.Cells["InPrice"].Value.ToString());
            returned.OutPrice = float.Parse(dataRow.Cells["OutPrice"].Value.ToString());
            returned.PayWay = dataRow.Cells["PayWayCode"].Value.ToString();
            returned.RetailDate = DateTime.Parse(dataRow.Cells["RetailDate"].Value.ToString());
            returned.RetailWorker = dataRow.Cells["RetailWorker"].Value.ToString();
            // Only the date part of the current time is kept, and the returning worker is the
            // logged-in user.
            returned.ReturnDate = System.DateTime.Now.Date;
            returned.ReturnWorker = UserLogin.UserName;
            returned.UnitCode = dataRow.Cells["UnitCode"].Value.ToString();
            returned.Reason = reason;
            returned.InStorageDate = DateTime.Parse(dataRow.Cells["InStorageDate"].Value.ToString());
            // A ConsumptionID containing an 'X' anywhere takes its code from the BarCode column;
            // any other ID takes the ChsMdcID column.
            if (returned.ConsumptionID.IndexOf('X') >= 0)
            {
                returned.BarCode = dataRow.Cells["BarCode"].Value.ToString();
            }
            else
            {
                returned.BarCode = dataRow.Cells["ChsMdcID"].Value.ToString();
            }
            returnedMedicineBLL.Insert(returned);
        }

        /// <summary>
        /// Uses a fresh RetailBLL rather than the field; the Chs version below does the same with
        /// RetailChsBLL.
        /// </summary>
        public DataTable GetReturnMedicine(string consumptionID)
        {
            RetailBLL bll = new RetailBLL();
            return bll.GetReturnMedicine(consumptionID);
        }
        public DataTable GetReturnMedicineChs(string consumptionID)
        {
            RetailChsBLL bll = new RetailChsBLL();
            return bll.GetReturnMedicine(consumptionID);
        }
        /// <summary>
        /// Stock return on the non-Chs batch path with an integer count; ReturnMdcChsRoom makes the
        /// same call on the Chs batches with a float count.
        /// </summary>
        public int ReturnMdcRoom(string barCode, int count, float outPrice, DateTime inDate)
        {
            return mdcBatchBLL.ReturnMdcRoom(barCode, count, outPrice, inDate);
        }
        public int ReturnMdcChsRoom(string id, float count, float outPrice, DateTime inDate)
        {
            return mdcChsBatchBLL.ReturnMdcRoom(id, count, outPrice, inDate);
        }
        /// <summary>
        /// The non-Chs update also takes a row id, which the Chs version does not.
        /// </summary>
        public int UpdateRetail(string id, string barCode,string consumptionID,int count, DateTime inDate)
        {

            return retailBLL.Update(id, barCode, consumptionID,count,inDate);
        }
        public int UpdateRetailChs(string barCode, string consumptionID, float count, DateTime inDate)
        {

            return retailChsBLL.Update(barCode, consumptionID, count, inDate);
        }
        public int ReturnConsumption(Consumption consumption)
        {
            return consumptionBLL.ReturnConsumption(consumption);
        }
        /// <summary>
        /// Unlike the other wrappers this returns nothing, so callers get no affected-row count for
        /// the refund.
        /// </summary>
        public void ReturnPay(string consumptionID,float pay)
        {
            consumptionPayBLL.ReturnPay(consumptionID, pay);
        }
        public int UpdateMemberCard(string id, string identityCard,float cash, float fraction)
        {
            return memberCardBLL.Update(id, identityCard, cash, fraction);
        }
        public int ReturnMemberConsumption(string consumptionID, float fraction, float consumption)
        {
            return memberCardBLL.ReturnMemberConsumption(consumptionID, fraction, consumption);
        }

        public MemberConsumption GetMemberConsumption(string consumptionID)
        {
            return memberCardBLL.GetMemberConsumption(consumptionID);
        }
        public DataTable GetMemberCardByIdentity(string identity)
        {
            return memberCardBLL.GetMemberCardByIdentity(identity);
        }
    }
}
