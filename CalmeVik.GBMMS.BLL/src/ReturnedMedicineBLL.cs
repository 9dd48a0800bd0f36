/*
 * Business-layer wrapper over ReturnedMedicineDAL for returned-medicine records. The two sum
 * methods turn the ReturnSum column of the DAL's first row into a decimal, defaulting to 0. The
 * other methods forward insert, delete and batch backup to the DAL.
 */
using System;
using System.Data;


using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class ReturnedMedicineBLL
    {
        /// <summary>
        /// One DAL instance per BLL object, used by every method.
        /// </summary>
        private ReturnedMedicineDAL returnedMedicineDAL = new ReturnedMedicineDAL();

        /// <summary>
        /// 统计某一个药剂师本月的退药总额
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public decimal GetReturnMdcSum(string userName, bool isSale)
        {
            // Stays 0 when the DAL returns no rows.
            decimal sum = 0;
            DataTable dt = returnedMedicineDAL.GetReturnMdcSum(userName, isSale);
            if (dt.Rows.Count > 0)
            {
                // A null aggregate reads as "" through ToString, so an empty sum also gives 0
                // instead of a conversion error.
                if (!string.IsNullOrEmpty(dt.Rows[0]["ReturnSum"].ToString()))
                {
                    sum = Convert.ToDecimal(dt.Rows[0]["ReturnSum"]);
                }
            }
            return sum;
        }

        /// <summary>
        /// 统计某一个药剂师本月的退药总额
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public decimal GetReturnMdcChsSum(string userName, bool isSale)
        {
            decimal sum = 0;
            DataTable dt = returnedMedicineDAL.GetReturnMdcChsSum(userName, isSale);
            if (dt.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(dt.Rows[0]["ReturnSum"].ToString()))
                {
                    sum = Convert.ToDecimal(dt.Rows[0]["ReturnSum"]);
                }
            }
            return sum;
        }

        /// <summary>
        /// 将退药信息插入退药表以备查询
        /// </summary>
        /// <param name="returnedMedicine"></param>
        /// <returns></returns>
        public int Insert(ReturnedMedicine returnedMedicine)
        {
            return returnedMedicineDAL.Insert(returnedMedicine);
        }

        public int Delete()
        {
            return returnedMedicineDAL.Delete();
        }

        //备份本批次数据
        public int BackUpCurBatch()
        {
            return returnedMedicineDAL.BackUpCurBatch();
        }

        //恢复备份数据
        public int RestoreCurBatch()
        {
            return returnedMedicineDAL.RestoreCurBatch();
        }

        //清空备份
        public int DropCurBatch()
        {
            return returnedMedicineDAL.DropCurBatch();
        }
    }
}
