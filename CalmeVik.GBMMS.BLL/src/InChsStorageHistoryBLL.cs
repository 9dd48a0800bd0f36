/*
 * Business-layer wrapper over InChsStorageHistoryDAL for the in-storage history of items. It
 * covers batch lookups by item id and date, sums, existence checks, free-form searches and three
 * batch-copy operations. Each method forwards to the same-named DAL method and returns its result
 * as given, so the rules for matching, summing and deleting live in the DAL. Several names are
 * overloaded; the compiler picks the overload by parameter types.
 */
using System;
using System.Data;


using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;


namespace CalmeVik.GBMMS.BLL
{
    public class InChsStorageHistoryBLL
    {
        /// <summary>
        /// The field is named like the non-history DAL, but it holds an InChsStorageHistoryDAL.
        /// Every method in this class uses it.
        /// </summary>
        private InChsStorageHistoryDAL inChsStorageDAL = new InChsStorageHistoryDAL();

        public DataTable GetInChsStorageByID(string id)
        {
            return inChsStorageDAL.GetInChsStorageByID(id);
        }

        /// <summary>
        /// The three Update overloads are chosen by argument type: MdcChsRoom, MdcChsBatch or
        /// InChsStorageHistory. Each goes to the DAL overload that takes the same type.
        /// </summary>
        public int Update(MdcChsRoom mdcRoom)
        {
            return inChsStorageDAL.Update(mdcRoom);
        }

        public int Update(MdcChsBatch mdcChsBatch)
        {
            return inChsStorageDAL.Update(mdcChsBatch);
        }

        /// <summary>
        /// 根据库房商品ID统计该商品的本批次的入库总和
        /// </summary>
        /// <returns></returns>
        public DataTable GetSumInChsStorageByChsMdcID(string id)
        {
            return inChsStorageDAL.GetSumInChsStorageByChsMdcID(id);
        }

        /// <summary>
        /// Takes an inDate along with the id, so the DAL can narrow the delete to one dated entry.
        /// The id-only and parameterless overloads pass no date.
        /// </summary>
        public int Delete(string id, DateTime inDate)
        {
            return inChsStorageDAL.Delete(id, inDate);
        }

        /// <summary>
        /// 根据入库ID删除计划入库单信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            return inChsStorageDAL.Delete(id);
        }

        public int Delete()
        {
            return inChsStorageDAL.Delete();
        }
        public DataTable GetInChsStorage()
        {
            return inChsStorageDAL.GetInChsStorage();
        }

        /// <summary>
        /// 获取库房药品的批次信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetInChsStorageByChsMdcID(string chsMdcID)
        {
            return inChsStorageDAL.GetInChsStorageByChsMdcID(chsMdcID);
        }

        public DataTable GetInChsStorage(string typeCode)
        {
            return inChsStorageDAL.GetInChsStorage(typeCode);
        }

        public int Insert(InChsStorageHistory inChsStorage)
        {
            return inChsStorageDAL.Insert(inChsStorage);
        }

        public int Update(InChsStorageHistory inChsStorage)
        {
            return inChsStorageDAL.Update(inChsStorage);
        }
              
        /// <summary>
        /// Takes chsMdcID and name, the same pair IsExistName checks. Callers can test for a record
        /// with IsExistName before deleting it.
        /// </summary>
        public int Delete(string chsMdcID, string name)
        {
            return inChsStorageDAL.Delete(chsMdcID, name);
        }

        public bool IsExistName(string chsMdcID, string name)
        {
            return inChsStorageDAL.IsExistName(chsMdcID, name);
        }

        /// <summary>
        /// 检测该药品在该时间点是否有对应的已计划入库的批次
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <returns></returns>
        public bool IsPlanInStore(string id,DateTime inDate)
        {
            return inChsStorageDAL.IsPlanInStore(id, inDate);
        }

        /// <summary>
        /// 检测该药品在该时间点是否有对应的已经存储库房库存的批次
        /// </summary>
        /// <param name="chsMdcID">药品ID</param>
        /// <returns></returns>
        public bool IsInStore(string chsMdcID, DateTime inDate)
        {
            return inChsStorageDAL.IsInStore(chsMdcID, inDate);
        }
          
        /// <summary>
        /// 通过主键ID号，获取该药品对应的批次信息
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public DataTable GetTrackChsBatch(string id, DateTime inDate)
        {
            return inChsStorageDAL.GetTrackChsBatch(id, inDate);
        }

        /// <summary>
        /// The filter text goes to the DAL exactly as given. Unlike RetailBLL.FindSell, no prefix
        /// condition is added here.
        /// </summary>
        public DataTable FindInChsStorage(string sqlWhere)
        {
            return inChsStorageDAL.FindInChsStorage(sqlWhere);
        }

        /// <summary>
        /// BackUpCurBatch, RestoreCurBatch and DropCurBatch each return the DAL's integer result
        /// unchanged. This class adds no checks or ordering between them.
        /// </summary>
        public int BackUpCurBatch()
        {
            return inChsStorageDAL.BackUpCurBatch();
        }

        public int RestoreCurBatch()
        {
            return inChsStorageDAL.RestoreCurBatch();
        }

        public int DropCurBatch()
        {
            return inChsStorageDAL.DropCurBatch();
        }
    }
}
