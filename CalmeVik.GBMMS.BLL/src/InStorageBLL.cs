/*
 * Business layer for in-storage records that forwards to one InStorageDAL. The first region works
 * on records scoped by an id together with a barcode, Chinese code, type code, name or batch
 * number. The second region looks up by barcode alone. Only GetMaxSysBarCode does more than
 * forward, reading a single value out of the table it gets back.
 */
using System.Data;

using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    public class InStorageBLL
    {
        InStorageDAL inStorageDAL = new InStorageDAL();

        #region 计划入库相关

        public DataTable GetInStorageByID(string id)
        {
            return inStorageDAL.GetInStorageByID(id);
        }


        public int Update(InStorage inStorage, string inStorageID, string barCode, string name, string batchNumber)
        {
            return inStorageDAL.Update(inStorage, inStorageID, barCode, name, batchNumber);
        }

        public int Delete(string id)
        {
            return inStorageDAL.Delete(id);
        }

        public DataTable GetInStorageByBarCode(string barCode, string id)
        {
            return inStorageDAL.GetInStorageByBarCode(barCode, id);
        }

        /// <summary>
        /// Reads MaxCode from the first row. A DBNull value becomes an empty string, and an empty
        /// result table throws IndexOutOfRangeException.
        /// </summary>
        public string GetMaxSysBarCode(int length, string preHead)
        {
            DataTable dt = inStorageDAL.GetMaxSysBarCode(length, preHead);
            string str = dt.Rows[0]["MaxCode"].ToString();
            return str;
        }

        public DataTable GetInStorageByChsCode(string chsCode, string id)
        {
            return inStorageDAL.GetInStorageByChsCode(chsCode, id);
        }

        public DataTable GetInStorage(string id)
        {
            return inStorageDAL.GetInStorage(id);
        }

        public DataTable GetInStorage(string typeCode, string id)
        {
            return inStorageDAL.GetInStorage(typeCode, id);
        }

        public int Insert(InStorage inStorage)
        {
            return inStorageDAL.Insert(inStorage);
        }

        public int Update(InStorage inStorage)
        {
            return inStorageDAL.Update(inStorage);
        }

        public int Delete(string barCode, string name, string id, string batchNumber)
        {

            return inStorageDAL.Delete(barCode, name, id, batchNumber);
        }

        public int Delete()
        {

            return inStorageDAL.Delete();
        }

        /// <summary>
        /// True when the DAL finds a record that matches all four keys.
        /// </summary>
        public bool IsExistName(string barCode, string name, string id, string batchNumber)
        {

            return inStorageDAL.IsExistName(barCode, name, id, batchNumber);
        }


        #endregion

        #region 入库相关

        /// <summary>
        /// Barcode-only overload; the two-argument version above also filters by id.
        /// </summary>
        public DataTable GetInStorageByBarCode(string barCode)
        {
            return inStorageDAL.GetInStorageByBarCode(barCode);
        }

        #endregion
    }
}
