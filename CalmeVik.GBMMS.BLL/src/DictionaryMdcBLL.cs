/*
 * Wraps DictionaryMdcDAL for the medicine dictionary. Each method calls the DAL through one shared
 * instance and returns its result. Only IsExistDictionaryMdc and GetDictionaryMdcMaxNo read the
 * returned table themselves.
 */
using System;
using System.Data;

using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    public class DictionaryMdcBLL
    {
        /// <summary>
        /// One DAL instance is created with each BLL object and used by every method.
        /// </summary>
        DictionaryMdcDAL dictionaryMdcDAL = new DictionaryMdcDAL();

        /// <summary>
        ///  药品是否已经存在于字典中
        /// </summary>
        /// <returns></returns>
        public bool IsExistDictionaryMdc(string name, string standards, string productionFactoryCode)
        {
            // A medicine counts as existing only when name, standards and production factory code
            // match together.
            DataTable dt = dictionaryMdcDAL.IsExistDictionaryMdc(name, standards, productionFactoryCode);
            // Any returned row gives true, so duplicate dictionary entries also give true.
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }

        public DataTable GetNewDictionaryMdc()
        {
            
            return dictionaryMdcDAL.GetNewDictionaryMdc();
        }

        public DataTable GetDictionaryMdc()
        {
            return dictionaryMdcDAL.GetDictionaryMdc();
        }

        public int Update(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcDAL.Update(dictionaryMdc);
        }

        public int Insert(DictionaryMdc dictionaryMdc)
        {
            return dictionaryMdcDAL.Insert(dictionaryMdc);
        }

        public int Delete()
        {
            return dictionaryMdcDAL.Delete();
        }

        /// <summary>
        /// The parameterless Delete is forwarded unchanged; this overload removes by numeric id.
        /// </summary>
        public int Delete(int id)
        {
            return dictionaryMdcDAL.Delete(id);
        }

        public DataTable GetDictionaryMdcByChsCode(string chsCode)
        {
            return dictionaryMdcDAL.GetDictionaryMdcByChsCode(chsCode);
        }

        public DataTable GetDictionaryMdcByBarCode(string barCode)
        {
            return dictionaryMdcDAL.GetDictionaryMdcByBarCode(barCode);
        }

        public int GetDictionaryMdcMaxNo()
        {
            // A DBNull MaxNo makes Convert.ToInt32 throw InvalidCastException rather than yield 0.
            DataTable dt = dictionaryMdcDAL.GetDictionaryMdcMaxNo();
            // Reads MaxNo from the first row; throws if there is no row.
            int no = Convert.ToInt32(dt.Rows[0]["MaxNo"]);
            return no;
        }


    }
}
