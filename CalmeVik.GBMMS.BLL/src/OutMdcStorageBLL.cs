/*
 * Business-layer wrapper over OutMdcStorageDAL for outgoing stock rows keyed by bar code, each
 * with an out price and a sell count. Every method forwards to the DAL and returns its result.
 */
using System.Data;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;


namespace CalmeVik.GBMMS.BLL
{
    public class OutMdcStorageBLL
    {
        /// <summary>
        /// One DAL instance per BLL object.
        /// </summary>
        private OutMdcStorageDAL outMdcStorageDAL = new OutMdcStorageDAL();

        public DataTable GetOutMdcStorage()
        {
            return outMdcStorageDAL.GetOutMdcStorage();
        }

        /// <summary>
        /// Insert and Update both take a whole-number sell count and a float price. The values are
        /// passed to the DAL unchanged.
        /// </summary>
        public int Insert(string barCode, float outPrice, int sellCount)
        {
            return outMdcStorageDAL.Insert(barCode, outPrice, sellCount);
        }

        public int Update(string barCode, float outPrice, int sellCount)
        {
            return outMdcStorageDAL.Update(barCode, outPrice, sellCount);
        }

        public int Delete(string barCode)
        {
            return outMdcStorageDAL.Delete(barCode);
        }

        public int Delete()
        {
            return outMdcStorageDAL.Delete();
        }
        
    }
}
