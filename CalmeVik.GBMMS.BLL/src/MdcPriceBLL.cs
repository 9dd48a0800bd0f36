/*
 * Business-layer access to MdcPrice records. Most methods forward to MdcPriceDAL and return its
 * table or int unchanged, including the current-batch backup, restore and drop calls.
 * GetMdcPrice(barCode, value) is the one method with its own logic, reducing the DAL's result to a
 * single float.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class MdcPriceBLL
    {
        private MdcPriceDAL mdcPriceDAL = new MdcPriceDAL();
        public MdcPriceBLL()
        {

        }



        #region UpdateMdcPrice Method

        public int UpdateMdcPrice(MdcPrice mdcPrice)
        {
            return mdcPriceDAL.UpdateMdcPrice(mdcPrice);
        }

        #endregion UpdateMdcPrice Method

        #region SelectMdcPrice Method

        /// <summary>
        /// Passes both barCode and code to the DAL, which decides how they combine.
        /// </summary>
        public DataTable SelectMdcPrice(string barCode, string code)
        {
            return mdcPriceDAL.SelectMdcPrice(barCode, code);
        }

        #endregion SelectMdcPrice Method

        #region Insert Method

        public int Insert(MdcPrice mdcPrice)
        {
            return mdcPriceDAL.Insert(mdcPrice);
        }

        #endregion Insert Method

        #region Delete Method

        public int Delete()
        {
            return mdcPriceDAL.Delete();
        }

        #endregion Delete Method

        #region Delete Method

        /// <summary>
        /// Deletes by barCode; the parameterless Delete above passes no key.
        /// </summary>
        public int Delete(string barCode)
        {
            return mdcPriceDAL.Delete(barCode);
        }

        #endregion Delete Method



        #region GetMdcPrice Method

        public DataTable GetMdcPrice(string barCode)
        {
            return mdcPriceDAL.GetMdcPrice(barCode);
        }

        #endregion GetMdcPrice Method



        #region GetMdcPrice Method

        /// <summary>
        /// Returns the Price column of the first row, or 0 when the query finds nothing, so a
        /// missing price looks the same as a stored price of 0. A DBNull Price makes
        /// Convert.ToSingle throw InvalidCastException.
        /// </summary>
        public float GetMdcPrice(string barCode, string value)
        {
            float price = 0;
            DataTable dataTable = mdcPriceDAL.GetMdcPrice(barCode,value);
            if (dataTable.Rows.Count > 0)
            {
                price = Convert.ToSingle(dataTable.Rows[0]["Price"]);
            }
            return price;
        }

        #endregion GetMdcPrice Method

        #region BackUpCurBatch Method

        /// <summary>
        /// The three batch calls each return the DAL's int unchanged.
        /// </summary>
        public int BackUpCurBatch()
        {
            return mdcPriceDAL.BackUpCurBatch();
        }

        #endregion BackUpCurBatch Method

        #region RestoreCurBatch Method

        public int RestoreCurBatch()
        {
            return mdcPriceDAL.RestoreCurBatch();
        }

        #endregion RestoreCurBatch Method

        #region DropCurBatch Method

        public int DropCurBatch()
        {
            return mdcPriceDAL.DropCurBatch();
        }

        #endregion DropCurBatch Method

    }
}
