using System.Data;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class MdcChsPriceTagBLL
    {
        private MdcChsPriceTagDAL mptBll = new MdcChsPriceTagDAL();

        /// <summary>
        /// 获取药品标签(修改：使用视图）
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsPriceTagReport(string id)
        {
            return mptBll.GetMdcChsPriceTagReport(id);
        }

        /// <summary>
        /// 获取药品标签(修改：使用视图）
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcChsPriceTagReport()
        {
            return mptBll.GetMdcChsPriceTagReport();
        }

        public int Insert(MdcChsPriceTag mdcPrice)
        {
            return mptBll.Insert(mdcPrice);
        }

        public int Update(MdcChsPriceTag mdcPrice)
        {
            return mptBll.Update(mdcPrice);
        }

        public int Delete()
        {
            return mptBll.Delete();
        }

        public int Delete(string id)
        {
            return mptBll.Delete(id);
        }

        public DataTable GetMdcChsPriceTag(string id)
        {
            return mptBll.GetMdcPriceTag(id);
        }
        public DataTable GetMdcChsPriceTag()
        {
            return mptBll.GetMdcPriceTag();
        }
    }
}
