/*
 * Business-layer wrapper over RetailChsDAL, the chsMdcID-keyed counterpart of RetailBLL. It covers
 * sums, lookups by id, date and consumption id, searches, and batch backup. Most methods forward
 * to the DAL. FindRetailChs and FindSaleChs prepend a Consumption.ID prefix condition before the
 * same DAL search.
 */
using System;
using System.Data;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class RetailChsBLL
    {
        /// <summary>
        /// One DAL instance per BLL object.
        /// </summary>
        private RetailChsDAL retailChsDAL = new RetailChsDAL();

        public DataTable GetSumRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
        {
            return retailChsDAL.GetSumRetailChs(chsMdcID, inDate, preConsumptionIDCode);
        }

        public int Delete()
        {
            return retailChsDAL.Delete();
        }

        public int Delete(string id, DateTime inDate)
        {
            return retailChsDAL.Delete(id, inDate);
        }

        /// <summary>
        /// Count is a float here, whereas RetailBLL.Update takes an int count. It is passed to the
        /// DAL unchanged.
        /// </summary>
        public int Update(string barCode, string consumptionID, float count, DateTime inDate)
        {
            return retailChsDAL.Update(barCode, consumptionID, count, inDate);
        }

        public DataTable GetRetailChs(string barCode)
        {
            return retailChsDAL.GetRetailChs(barCode);
        }

        public DataTable GetReturnMedicine(string consumptionID)
        {
            return retailChsDAL.GetReturnMedicine(consumptionID);
        }
        public int Insert(RetailChs retailChs)
        {
            return retailChsDAL.Insert(retailChs);
        }

        public DataTable GetRetailChs(string chsMdcID, DateTime inDate)
        {
            return retailChsDAL.GetRetailChs(chsMdcID, inDate);
        }

        public DataTable GetRetailChs(string chsMdcID, DateTime inDate, string preConsumptionIDCode)
        {
            return retailChsDAL.GetRetailChs(chsMdcID, inDate, preConsumptionIDCode);
        }

        public DataTable GetCheckRetailChs(string chsMdcID, DateTime inDate)
        {
            return retailChsDAL.GetCheckRetailChs(chsMdcID, inDate);
        }

        public DataTable GetOutRetailChs(string chsMdcID, DateTime inDate)
        {
            return retailChsDAL.GetOutRetailChs(chsMdcID, inDate);
        }

        public DataTable GetRetailChsList(string consumptionID)
        {
            return retailChsDAL.GetRetailChsList(consumptionID);
        }

        /// <summary>
        /// The prefix text ends with a space, so the caller's filter can begin directly with "AND
        /// ...". For example, "AND x" becomes " Consumption.ID LIKE 'Z%' AND x". An empty string
        /// keeps only the prefix filter.
        /// </summary>
        public DataTable FindRetailChs(string where)
        {
            return retailChsDAL.FindRetailChs(" Consumption.ID LIKE 'Z%' " + where);
        }

        /// <summary>
        /// Uses the prefix 'SZ%'. Ids starting with "SZ" do not match 'Z%', so the two searches do
        /// not overlap.
        /// </summary>
        public DataTable FindSaleChs(string where)
        {
            return retailChsDAL.FindRetailChs(" Consumption.ID LIKE 'SZ%' " + where);
        }

        /// <summary>
        /// No prefix is added, so the caller's text is the whole filter.
        /// </summary>
        public DataTable FindOutChsStorage(string where)
        {
            return retailChsDAL.FindOutChsStorage(where);
        }

        public int BackUpCurBatch()
        {
            return retailChsDAL.BackUpCurBatch();
        }

        public int RestoreCurBatch()
        {
            return retailChsDAL.RestoreCurBatch();
        }

        public int DropCurBatch()
        {
            return retailChsDAL.DropCurBatch();
        }
    }
}
