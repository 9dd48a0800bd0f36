/*
 * Business layer for in-storage vouchers over one MdcChsInVouchersDAL. Besides insert, update,
 * delete and the backup, restore and drop trio, it offers first, previous, next and last
 * navigation. Next and Previous take the current voucher id. It also gives a voucher count and
 * GetMaxID for numbering. Only GetMdcInVouchersCount and GetMaxID do more than forward; each turns
 * one cell of the result into an int.
 */
using System.Data;

using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    public class MdcChsInVouchersBLL
    {
        MdcChsInVouchersDAL mdcInVouchersDAL = new MdcChsInVouchersDAL(); 
        
        public int Update(MdcChsInVouchers mdcInVouchers)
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
        
        public DataTable GetMdcChsInVouchersByNo(string no)
        {
            return mdcInVouchersDAL.GetMdcChsInVouchersByNo(no);
        }

        public DataTable GetMdcChsInVouchers(string id)
        {
            return mdcInVouchersDAL.GetMdcChsInVouchers(id);
        }

        /// <summary>
        /// 获取入库凭证数量!
        /// </summary>
        public int GetMdcInVouchersCount()
        {
            // Reads CountPage from the first row and gives 0 when the DAL returns no row. A DBNull
            // CountPage becomes an empty string and throws FormatException.
            int count = 0;
            DataTable dt = mdcInVouchersDAL.GetVouchersCount();
            if (dt.Rows.Count > 0)
            {
                count = int.Parse(dt.Rows[0]["CountPage"].ToString());
            }
            return count;
        }

        /// <summary>
        /// 获取首张凭证!
        /// </summary>
        /// <returns></returns>
        public DataTable FirstInVouchers()
        {
            return mdcInVouchersDAL.FirstInVouchers();
        }
        /// <summary>
        /// 获取下张凭证!
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable NextInVouchers(string id)
        {
            return mdcInVouchersDAL.NextInVouchers(id);
        }
        /// <summary>
        /// 获取上张凭证!
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable PreviousInVouchers(string id)
        {
            return mdcInVouchersDAL.PreviousInVouchers(id);
        }
        /// <summary>
        /// 获取最后凭证!
        /// </summary>
        /// <returns></returns>
        public DataTable LastInVouchers()
        {
            return mdcInVouchersDAL.LastInVouchers();
        }

        public DataTable GetMdcChsInVouchers()
        {
            return mdcInVouchersDAL.GetMdcChsInVouchers();
        }

        public int Insert(MdcChsInVouchers mdcInVouchers)
        {
            return mdcInVouchersDAL.Insert(mdcInVouchers);
        }

        public int Delete(string id)
        {

            return mdcInVouchersDAL.Delete(id);
        }

        /// <summary>
        /// 更新对应凭证中的状态!
        /// </summary>
        /// <param name="id"></param>
        public void UpdateIn(string id)
        {
            mdcInVouchersDAL.UpdateIn(id);
        }


        /// <summary>
        /// Parses the three characters starting at index 9 of MaxID for the given preId. Gives 0
        /// when there is no row or MaxID is empty. A MaxID shorter than twelve characters throws
        /// ArgumentOutOfRangeException, and non-digits there throw FormatException.
        /// </summary>
        public int GetMaxID(string preId)
        {
            int maxID = 0;
            DataTable dt = mdcInVouchersDAL.GetMaxID(preId);
            if (dt.Rows.Count > 0)
            {
                string strID = dt.Rows[0]["MaxID"].ToString();
                if (strID != "")
                {
                    maxID = int.Parse(strID.Substring(9, 3));
                }
            }
            return maxID;
        }
    }
}
