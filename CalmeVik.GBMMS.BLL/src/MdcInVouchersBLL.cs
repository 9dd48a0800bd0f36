/*
 * Business-layer wrapper over MdcInVouchersDAL for inbound vouchers. It covers CRUD, lookup by
 * number, first/next/previous/last navigation, batch backup, and the step that carries out a
 * voucher's stock-in. Most methods forward to the DAL. GetMdcInVouchersCount and GetMaxID read the
 * first row of a DAL DataTable and convert one column to an int.
 */
using System.Data;


using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class MdcInVouchersBLL
    {
        /// <summary>
        /// One DAL instance per BLL object, used by every method.
        /// </summary>
        private MdcInVouchersDAL mdcInVouchersDAL = new MdcInVouchersDAL();

        public int Update(MdcInVouchers mdcInVouchers)
        {
            return mdcInVouchersDAL.Update(mdcInVouchers);
        }

        public int BackUpCurBatch()
        {
            return mdcInVouchersDAL.BackUpCurBatch();
        }

        public int RestoreCurBatch()
        {
            return mdcInVouchersDAL.RestoreCurBatch();
        }

        public int DropCurBatch()
        {
            return mdcInVouchersDAL.DropCurBatch();
        }
        public int Delete()
        {
            return mdcInVouchersDAL.Delete();
        }

        public DataTable GetMdcInVouchersByNo(string no)
        {
            return mdcInVouchersDAL.GetMdcInVouchersByNo(no);
        }

        /// <summary>
        /// 根据入库单号获取入库单信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetMdcInVouchers(string id)
        {
            return mdcInVouchersDAL.GetMdcInVouchers(id);
        }

        /// <summary>
        /// 取得入库单总Count
        /// </summary>
        /// <returns></returns>
        public int GetMdcInVouchersCount()
        {
            // Returns 0 when the DAL returns no rows.
            int intCount = 0;
            DataTable dt = mdcInVouchersDAL.GetVouchersCount();
            if (dt.Rows.Count > 0)
            {
                // Parses the CountPage column of the first row. A null value reads as "" through
                // ToString, and int.Parse then throws instead of returning 0.
                intCount = int.Parse(dt.Rows[0]["CountPage"].ToString());
            }
            return intCount;
        }

        /// <summary>
        /// 用于查询并且绑定入库单的列表首记录
        /// </summary>
        /// <returns></returns>
        public DataTable FirstInVouchers()
        {
            return mdcInVouchersDAL.FirstInVouchers();
        }

        /// <summary>
        /// 用于查询并且绑定入库单的列表下一条记录
        /// </summary>
        /// <returns></returns>
        public DataTable NextInVouchers(string id)
        {
            return mdcInVouchersDAL.NextInVouchers(id);
        }

        /// <summary>
        /// 用于查询并且绑定入库单的列表上一条记录
        /// </summary>
        /// <returns></returns>
        public DataTable PreviousInVouchers(string id)
        {
            return mdcInVouchersDAL.PreviousInVouchers(id);
        }

        /// <summary>
        /// 用于查询并且绑定入库单的列表尾记录
        /// </summary>
        /// <returns></returns>
        public DataTable LastInVouchers()
        {
            return mdcInVouchersDAL.LastInVouchers();
        }
        /// <summary>
        /// 根据分页取得入库单数据列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcInVouchers()
        {
            return mdcInVouchersDAL.GetMdcInVouchers();
        }

        /// <summary>
        /// 插入入库单
        /// </summary>
        /// <returns></returns>
        public int Insert(MdcInVouchers mdcInVouchers)
        {
            return mdcInVouchersDAL.Insert(mdcInVouchers);
        }

        public int Delete(string id)
        {
            return mdcInVouchersDAL.Delete(id);
        }

        /// <summary>
        /// 执行入库
        /// </summary>
        /// <param name="id"></param>
        public void UpdateIn(string id)
        {
            mdcInVouchersDAL.UpdateIn(id);
        }

        /// <summary>
        /// 获取入库单中的最大ID，通过该ID生成一个新的入库单号
        /// </summary>
        public int GetMaxID(string preId)
        {
            // Stays 0 when there are no rows or MaxID is empty. That lets callers start numbering
            // from 0.
            int maxID = 0;
            DataTable dt = mdcInVouchersDAL.GetMaxID(preId);
            if (dt.Rows.Count > 0)
            {
                string no = dt.Rows[0]["MaxID"].ToString();
                if (no != "")
                {
                    // Takes the three characters starting at index 9 (the 10th to 12th) and parses
                    // them. For example, "007" in that position gives 7. The value is the current
                    // maximum, not the next number: unlike InChsStorageBLL.GetNewID, nothing is
                    // added. Text shorter than 12 characters makes Substring throw.
                    maxID = int.Parse(no.Substring(9, 3));
                }
            }
            return maxID;      
        }
    }
}
