/*
 * Business-layer wrapper over MdcPriceTagDAL for price-tag records keyed by bar code. It offers
 * report reads, single and full reads, insert, update and delete. Each method returns the DAL's
 * result unchanged.
 */
using System.Data;


using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class MdcPriceTagBLL
    {
        /// <summary>
        /// One DAL instance per BLL object, shared by every method.
        /// </summary>
        private MdcPriceTagDAL mptDal = new MdcPriceTagDAL();

        /// <summary>
        /// 获取药品标签(修改：使用视图）
        /// </summary>
        /// <returns></returns>
        public DataTable GetPriceTagReport(string barCode)
        {
            return mptDal.GetPriceTagReport(barCode);                
        }

        /// <summary>
        /// 获取药品标签(修改：使用视图）
        /// </summary>
        /// <returns></returns>
        public DataTable GetPriceTagReport()
        {
            return mptDal.GetPriceTagReport();
        }       

        public int Insert(MdcPriceTag mdcPrice)
        {
            return mptDal.Insert(mdcPrice);
        }

        public int Update(MdcPriceTag mdcPrice)
        {
            return mptDal.Update(mdcPrice);
        }

        public int Delete()
        {
            return mptDal.Delete();
        }

        /// <summary>
        /// Deletes by bar code. The parameterless Delete above passes no key, so what it removes is
        /// decided by the DAL.
        /// </summary>
        public int Delete(string barCode)
        {
            return mptDal.Delete(barCode);
        }
       
        public DataTable GetMdcPriceTag(string barCode)
        {
            return mptDal.GetMdcPriceTag(barCode);
        }
        public DataTable GetMdcPriceTag()
        {
            return mptDal.GetMdcPriceTag();
        }
    }
}
