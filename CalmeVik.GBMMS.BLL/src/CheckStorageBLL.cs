/*
 * Business-layer access to stock-check data. Every public method passes its arguments unchanged to
 * one CheckStorageDAL method and returns that method's DataTable, with no validation, caching or
 * state kept between calls. Most queries come as overload pairs: one narrowed by a type code, bar
 * code, code or ID, and one over a date range alone. Together they cover unchecked and checked
 * stock for both the plain and the Chs record sets. The only shared state is the DAL instance each
 * object creates for itself.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;


namespace CalmeVik.GBMMS.BLL
{
    public class CheckStorageBLL
    {
        /// <summary>
        /// Created with each CheckStorageBLL instance; every query in this class goes through it.
        /// </summary>
        private CheckStorageDAL checkStorageDAL = new CheckStorageDAL();

        private MdcBatchDAL mdcBatchDAL = new MdcBatchDAL();
        public CheckStorageBLL()
        {
        }



        /// <summary>
        /// typeCode and both dates reach the DAL as given, so whether the range bounds are
        /// inclusive is decided there.
        /// </summary>
        public DataTable GetUnCheckStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckStorage(typeCode, startDate, endDate);
        }



        public DataTable GetUnCheckStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckStorage(startDate, endDate);
        }



        /// <summary>
        /// GetCheckedStorage calls the DAL method named GetCheckStorage, so search the DAL by that
        /// name.
        /// </summary>
        public DataTable GetCheckedStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckStorage(typeCode, startDate, endDate);
        }



        public DataTable GetCheckedStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckStorage(startDate, endDate);
        }



        /// <summary>
        /// Looks up by bar code alone with no date range, unlike GetUnCheckStorageByBarCode further
        /// down.
        /// </summary>
        public DataTable GetUnCheckStorageItem(string barCode)
        {
            return checkStorageDAL.GetUnCheckStorageItem(barCode);
        }



        public DataTable GetChsUnCheckStorage(string id, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetChsUnCheckStorage(id, startDate, endDate);
        }



        public DataTable GetChsUnCheckStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetChsUnCheckStorage(startDate, endDate);
        }



        /// <summary>
        /// Third overload, keyed only on id with no date bounds.
        /// </summary>
        public DataTable GetChsUnCheckStorage(string id)
        {
            return checkStorageDAL.GetChsUnCheckStorage(id);
        }



        public DataTable GetCheckChsStorage(string typeCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckChsStorage(typeCode, startDate, endDate);
        }



        public DataTable GetCheckChsStorage(DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckChsStorage(startDate, endDate);
        }



        /// <summary>
        /// The where text reaches the DAL as it is, so the caller builds the whole filter.
        /// </summary>
        public DataTable FindCheckStorage(string where)
        {
            return checkStorageDAL.FindCheckStorage(where);
        }



        public DataTable FindCheckChsStorage(string where)
        {
            return checkStorageDAL.FindCheckChsStorage(where);
        }



        public DataTable GetUnCheckStorageByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckStorageByBarCode(barCode, startDate, endDate);
        }



        public DataTable GetUnCheckStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckStorageByCode(code, startDate, endDate);
        }



        public DataTable GetCheckChsStorageByID(string id, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckChsStorageByID(id, startDate, endDate);
        }



        public DataTable GetCheckChsStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckChsStorageByCode(code, startDate, endDate);
        }



        public DataTable GetUnCheckChsStorageByID(string id, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckChsStorageByID(id, startDate, endDate);
        }



        public DataTable GetUnCheckChsStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetUnCheckChsStorageByCode(code, startDate, endDate);
        }



        public DataTable GetCheckStorageByBarCode(string barCode, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckStorageByBarCode(barCode, startDate, endDate);
        }



        public DataTable GetCheckStorageByCode(string code, DateTime startDate, DateTime endDate)
        {
            return checkStorageDAL.GetCheckStorageByCode(code, startDate, endDate);
        }



        /// <summary>
        /// Narrows to one bar code and a single in-storage date rather than a range.
        /// </summary>
        public DataTable GetCheckBatchStorageItem(string barCode, DateTime inStorage)
        {
            return checkStorageDAL.GetCheckBatchStorageItem(barCode, inStorage);
        }



        /// <summary>
        /// Same shape as the method above, but for Chs records keyed by id.
        /// </summary>
        public DataTable GetCheckBatchChsStorageItem(string id, DateTime inStorageDate)
        {
            return checkStorageDAL.GetCheckBatchChsStorageItem(id, inStorageDate);
        }


    }
}
