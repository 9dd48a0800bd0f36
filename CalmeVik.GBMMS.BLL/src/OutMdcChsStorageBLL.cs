/*
 * Business-layer wrapper over OutMdcChsStorageDAL for outgoing stock rows keyed by chsMdcID, each
 * with an out price and a sell count. Every method forwards to the DAL and returns its result.
 */
using System.Data;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class OutMdcChsStorageBLL
    {
        /// <summary>
        /// One DAL instance per BLL object.
        /// </summary>
        private OutMdcChsStorageDAL outMdcStorageDAL = new OutMdcChsStorageDAL();

        public DataTable GetOutMdcChsStorage()
        {
            return outMdcStorageDAL.GetOutMdcChsStorage();
        }

        public int Insert(string chsMdcID, float outPrice, int sellCount)
        {
            return outMdcStorageDAL.Insert(chsMdcID, outPrice, sellCount);
        }

        /// <summary>
        /// Update accepts a fractional sell count, while Insert accepts only a whole one. Both
        /// values go to the DAL as given.
        /// </summary>
        public int Update(string chsMdcID, float outPrice, float sellCount)
        {
            return outMdcStorageDAL.Update(chsMdcID, outPrice, sellCount);
        }

        public int Delete(string chsMdcID)
        {
            return outMdcStorageDAL.Delete(chsMdcID);
        }

        public int Delete()
        {
            return outMdcStorageDAL.Delete();
        }
    }
}
