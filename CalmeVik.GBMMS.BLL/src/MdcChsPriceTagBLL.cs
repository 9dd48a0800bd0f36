/*
 * Business-layer wrapper over MdcChsPriceTagDAL for price-tag records keyed by id. It offers
 * report reads, single and full reads, insert, update and delete. Each method returns the DAL's
 * result unchanged.
 */
using System.Data;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class MdcChsPriceTagBLL
    {
        /// <summary>
        /// A DAL instance is created per BLL object and used by every method.
        /// </summary>
        private MdcChsPriceTagDAL mptDal = new MdcChsPriceTagDAL();

        /// <summary>
        /// 获取药品标签(修改：使用视图）
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsPriceTagReport(string id)
        {
            return mptDal.GetMdcChsPriceTagReport(id);
        }

        /// <summary>
        /// 获取药品标签(修改：使用视图）
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsPriceTagReport()
        {
            return mptDal.GetMdcChsPriceTagReport();
        }

        public int Insert(MdcChsPriceTag mdcPrice)
        {
            return mptDal.Insert(mdcPrice);
        }

        public int Update(MdcChsPriceTag mdcPrice)
        {
            return mptDal.Update(mdcPrice);
        }

        public int Delete()
        {
            return mptDal.Delete();
        }

        public int Delete(string id)
        {
            return mptDal.Delete(id);
        }

        /// <summary>
        /// Both GetMdcChsPriceTag overloads call the DAL methods named GetMdcPriceTag. The BLL and
        /// DAL names differ, but the argument is passed through unchanged.
        /// </summary>
        public DataTable GetMdcChsPriceTag(string id)
        {
            return mptDal.GetMdcPriceTag(id);
        }
        public DataTable GetMdcChsPriceTag()
        {
            return mptDal.GetMdcPriceTag();
        }
    }
}
