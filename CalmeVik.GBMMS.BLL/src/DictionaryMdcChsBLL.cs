/*
 * Business-layer access to the Chs dictionary entries. Most methods forward to DictionaryMdcChsDAL
 * and return its table or row count unchanged. Two reduce a DAL query to a scalar: the largest
 * number becomes an int, and the duplicate lookup becomes a bool. No state is kept beyond the DAL
 * instance.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DAL;


namespace CalmeVik.GBMMS.BLL
{
    public class DictionaryMdcChsBLL
    {
        private DictionaryMdcChsDAL dictionaryMdcDAL = new DictionaryMdcChsDAL();
        public DictionaryMdcChsBLL()
        {
        }
        #region GetDictionaryMdcChs Method

        public DataTable GetDictionaryMdcChs()
        {
            return dictionaryMdcDAL.GetDictionaryMdcChs();
        }

        #endregion GetDictionaryMdcChs Method

        #region GetNewDictionaryMdcChs Method

        public DataTable GetNewDictionaryMdcChs()
        {
            return dictionaryMdcDAL.GetNewDictionaryMdcChs();
        }

        #endregion GetNewDictionaryMdcChs Method

        #region Delete Method

        /// <summary>
        /// Takes no key, unlike Delete(int id) below; which rows go is left to the DAL's
        /// parameterless Delete.
        /// </summary>
        public int Delete()
        {
            return dictionaryMdcDAL.Delete();
        }

        #endregion Delete Method

        #region Update Method

        /// <summary>
        /// Update and Insert both return the DAL's int result unchanged.
        /// </summary>
        public int Update(Model.DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcDAL.Update(dictionaryMdc);
        }

        #endregion Update Method

        #region Insert Method

        public int Insert(Model.DictionaryMdcChs dictionaryMdc)
        {
            return dictionaryMdcDAL.Insert(dictionaryMdc);
        }

        #endregion Insert Method

        #region Delete Method

        public int Delete(int id)
        {
            return dictionaryMdcDAL.Delete(id);
        }

        #endregion Delete Method




        #region GetDictionaryMdcChs
        public DataTable GetGetDictionaryMdcChsByChsCode(string chsCode)
        {
            return dictionaryMdcDAL.GetGetDictionaryMdcChsByChsCode(chsCode);
        }
     
        #endregion GetDictionaryMdcChs



        #region GetDictionaryMdcMaxNo Method

        /// <summary>
        /// Reads the MaxNo column of the first row. An empty result throws
        /// IndexOutOfRangeException, and a DBNull MaxNo makes Convert.ToInt32 throw
        /// InvalidCastException, so the DAL query must return a row with a value.
        /// </summary>
        public int GetDictionaryMdcChsMaxNo()
        {
            DataTable dataTable = dictionaryMdcDAL.GetDictionaryMdcChsMaxNo();
            int maxNo = Convert.ToInt32(dataTable.Rows[0]["MaxNo"]);
            return maxNo;
        }

        #endregion GetDictionaryMdcMaxNo Method

        #region GetDictionaryMdcChs Method

        /// <summary>
        /// Returns true when the DAL's match on all four values returns one or more rows; zero rows
        /// gives false.
        /// </summary>
        public bool IsExistDictionaryMdcChs(string name, string standards, string productionAreaCode, string unitCode)
        {
            DataTable dataTable = dictionaryMdcDAL.IsExistDictionaryMdcChs(name,standards,productionAreaCode,unitCode);
            if (dataTable.Rows.Count > 0)
                return true;
            return false;
        }

        #endregion GetDictionaryMdcChs Method

  
    }
}
