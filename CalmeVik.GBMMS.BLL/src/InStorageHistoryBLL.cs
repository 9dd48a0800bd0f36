/*
 * Business layer for in-storage history that forwards every call to one InStorageHistoryDAL, held
 * in the field inStorageDAL. It covers lookups by id, barcode or type code, a free-form where
 * clause and a count by date. It also inserts and updates history, room and batch models, deletes
 * at several scopes, checks whether a batch exists, and backs up, restores or drops the current
 * batch. No method adds logic of its own, so results and failures are those of the DAL.
 */
using System;
using System.Data;

using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    public class InStorageHistoryBLL
    {
        InStorageHistoryDAL inStorageDAL = new InStorageHistoryDAL();

        #region 药品相关

        /// <summary>
        /// 药品入库统计查询!
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public int GetInInStorageCount(string date)
        {
            return inStorageDAL.GetInInStorageCount(date);
        }

        /// <summary>
        /// The three Update overloads pick the DAL method by argument type: MdcRoom,
        /// InStorageHistory or MdcBatch.
        /// </summary>
        public int Update(MdcRoom mdcRoom)
        {
            return inStorageDAL.Update(mdcRoom);
        }

        public DataTable GetInStorageByID(string id)
        {
            return inStorageDAL.GetInStorageByID(id);
        }

        public DataTable GetSumInStorageByBarCode(string barCode)
        {
            return inStorageDAL.GetSumInStorageByBarCode(barCode);
        }

        /// <summary>
        /// sqlWhere reaches the DAL as given; no quoting is applied here.
        /// </summary>
        public DataTable FindInStorage(string sqlWhere)
        {
            return inStorageDAL.FindInStorage(sqlWhere);
        }

        public DataTable GetInStorage()
        {
            return inStorageDAL.GetInStorage();
        }

        public DataTable GetInStorageByBarCode(string barCode)
        {
            return inStorageDAL.GetInStorageByBarCode(barCode);
        }

        public DataTable GetInStorage(string typeCode)
        {
            return inStorageDAL.GetInStorage(typeCode);
        }

        public int Insert(InStorageHistory inStorage)
        {
            return inStorageDAL.Insert(inStorage);
        }

        public int Update(InStorageHistory inStorage)
        {
            return inStorageDAL.Update(inStorage);
        }

        public int Update(MdcBatch mdcBatch)
        {
            return inStorageDAL.Update(mdcBatch);
        }

        public int Delete(string barCode)
        {

            return inStorageDAL.Delete(barCode);
        }

        public int Delete(string barCode, string name)
        {

            return inStorageDAL.Delete(barCode, name);
        }

        /// <summary>
        /// Unlike the other deletes, this returns nothing. The batch is picked by barcode and
        /// in-storage date.
        /// </summary>
        public void DeleteBatch(string barCode, DateTime inStorageDate)
        {
            inStorageDAL.DeleteBatch(barCode, inStorageDate);
        }

        /// <summary>
        /// The parameterless Delete gives the DAL no filter.
        /// </summary>
        public int Delete()
        {

            return inStorageDAL.Delete();
        }

        public bool IsExistName(string barCode, string name)
        {
            return inStorageDAL.IsExistName(barCode, name);
        }

        /// <summary>
        /// 药品计划入库批次
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public bool IsPlanInStore(string barCode, DateTime inDate)
        {
            return inStorageDAL.IsPlanInStore(barCode, inDate);
        }

        /// <summary>
        /// 药品入库批次
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="inDate"></param>
        /// <returns></returns>
        public bool IsInStore(string barCode, DateTime inDate)
        {

            return inStorageDAL.IsInStore(barCode, inDate);
        }

        public DataTable GetTrackBatch(string barCode, DateTime inStorageDate)
        {
            return inStorageDAL.GetTrackBatch(barCode, inStorageDate);
        }

        /// <summary>
        /// The same backup, restore and drop trio as in ConsumptionPayBLL and MdcChsInVouchersBLL;
        /// each returns the DAL's int result.
        /// </summary>
        public int BackUpCurBatch()
        {
            return inStorageDAL.BackUpCurBatch();
        }

        public int RestoreCurBatch()
        {
            return inStorageDAL.RestoreCurBatch();
        }

        public int DropCurBatch()
        {
            return inStorageDAL.DropCurBatch();
        }
        #endregion
    }
}
