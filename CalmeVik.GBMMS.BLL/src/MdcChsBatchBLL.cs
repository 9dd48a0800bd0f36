/*
 * Keeps per-batch stock counts for medicines, with each batch keyed by medicine id and in-storage
 * date. Sales go through OutSell, OutSellOld or OutBatchSell. These lower a batch count through
 * MdcChsBatchDAL and write a RetailChs sale row for each batch they touch. Returns go through
 * ReturnMdcRoom, which adds stock back or rebuilds a removed batch from in-storage history. The
 * sale methods reuse the RetailChs passed in, changing its Count and InStorageDate before each
 * insert.
 */
using System;
using System.Data;

using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;


namespace CalmeVik.GBMMS.BLL
{
    public class MdcChsBatchBLL
    {
        /// <summary>
        /// Read only by ReturnMdcRoom, to rebuild a batch from its in-storage record.
        /// </summary>
        InChsStorageHistoryDAL inStorageHistoryDAL = new InChsStorageHistoryDAL();
        MdcChsBatchDAL mdcChsBatchDAL = new MdcChsBatchDAL();
        /// <summary>
        /// Receives every sale row that the sale methods produce.
        /// </summary>
        RetailChsDAL retailChsDAL = new RetailChsDAL();

        public DataTable GetPriceInfoByInStr(DateTime start, DateTime end)
        {
            return mdcChsBatchDAL.GetPriceInfoByInStr(start, end);
        }

        public DataTable GetPriceInfo(DateTime start, DateTime end)
        {
            return mdcChsBatchDAL.GetPriceInfo(start, end);
        }

        public DataTable GetPriceInfo(string id)
        {
            return mdcChsBatchDAL.GetPriceInfo(id);
        }

        public DataTable GetPriceInfoByChs(string chs)
        {
            return mdcChsBatchDAL.GetPriceInfoByChs(chs);
        }

        public int UpdatePriceDate(string id, DateTime inDate, DateTime editDate)
        {
            return mdcChsBatchDAL.UpdatePriceDate(id, inDate, editDate);
        }

        /// <summary>
        /// 录入药品信息
        /// </summary>
        /// <param name="mdcChsBatch"></param>
        /// <returns></returns>
        public int Intert(MdcChsBatch mdcChsBatch)
        {
            // Intert forwards to the DAL's Insert.
            return mdcChsBatchDAL.Insert(mdcChsBatch);
        }

        /// <summary>
        /// 更新药品信息
        /// </summary>
        /// <param name="mdcChsBatch"></param>
        /// <returns></returns>
        public int Update(MdcChsBatch mdcChsBatch)
        {
            return mdcChsBatchDAL.Update(mdcChsBatch);
        }

        /// <summary>
        /// Uses the first batch row for the barcode. With no batch, the constant default code is
        /// returned.
        /// </summary>
        public string GetPriceCode(string barCode)
        {
            DataTable dtMdcChs = mdcChsBatchDAL.GetMdcChsBatch(barCode);
            if (dtMdcChs.Rows.Count > 0)
            {
                if (dtMdcChs.Rows[0]["PriceCode"] != null)
                    return dtMdcChs.Rows[0]["PriceCode"].ToString();
            }
            return "000001";
        }

        /// <summary>
        /// Same lookup as GetPriceCode; returns an empty string when there is no batch.
        /// </summary>
        public string GetLocation(string barCode)
        {
            DataTable dtMdcChs = mdcChsBatchDAL.GetMdcChsBatch(barCode);
            if (dtMdcChs.Rows.Count > 0)
            {
                if (dtMdcChs.Rows[0]["Location"] != null)
                    return dtMdcChs.Rows[0]["Location"].ToString();
            }
            return "";
        }

        public int Delete(string id, DateTime inDate)
        {
            return mdcChsBatchDAL.Delete(id, inDate);
        }

        public int Delete()
        {
            return mdcChsBatchDAL.Delete();
        }

        public int InstorageDelete(string id)
        {
            return mdcChsBatchDAL.InstorageDelete(id);
        }

        public int Delete(string id)
        {
            return mdcChsBatchDAL.Delete(id);
        }

        public DataTable GetMdcChsBatch(string id)
        {
            return mdcChsBatchDAL.GetMdcChsBatch(id);
        }

        /// <summary>
        /// 生成药品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MdcChsBatchView GetMdcChsBatchView(string id)
        {
            // Never returns null. With no batch row, the caller gets a freshly constructed view
            // with default fields.
            MdcChsBatchView mdcChsBatch = new MdcChsBatchView();
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id);
            if (dt.Rows.Count > 0)
            {
                mdcChsBatch = ToMdcChsBatchView(dt.Rows[0]);
            }
            return mdcChsBatch;
        }

        /// <summary>
        /// 把DataRow对象转换为对象bean
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        public MdcChsBatchView ToMdcChsBatchView(DataRow curRow)
        {
            // Values are parsed from their text form with the current culture. A DBNull in Count,
            // InPrice, OutPrice, InStorageDate or InCount becomes an empty string and throws
            // FormatException. Columns not copied here keep their defaults.
            MdcChsBatchView mdcChsBatch = new MdcChsBatchView();
            mdcChsBatch.ID = curRow["ID"].ToString();
            mdcChsBatch.Count = Int32.Parse(curRow["Count"].ToString());
            mdcChsBatch.InPrice = float.Parse(curRow["InPrice"].ToString());
            mdcChsBatch.OutPrice = float.Parse(curRow["OutPrice"].ToString());
            mdcChsBatch.SupplyFactory = (curRow["SupplyFactory"].ToString());
            mdcChsBatch.SupplyFactoryCode = curRow["SupplyFactoryCode"].ToString();
            mdcChsBatch.InStorageDate = DateTime.Parse(curRow["InStorageDate"].ToString());
            mdcChsBatch.InCount = Int32.Parse(curRow["InCount"].ToString());
            mdcChsBatch.Location = curRow["Location"].ToString();
            return mdcChsBatch;
        }

        public MdcChsBatchView GetMdcChsBatch(string id, DateTime inDate)
        {
            // Like GetMdcChsBatchView, but selects the batch by id and in-storage date.
            MdcChsBatchView mdcChsBatch = new MdcChsBatchView();
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id, inDate);
            if (dt.Rows.Count > 0)
            {
                mdcChsBatch = ToMdcChsBatchView(dt.Rows[0]);
            }
            return mdcChsBatch;
        }

        /// <summary>
        /// 获取药品零售价格方法
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public float GetOutPrice(string id)
        {
            // Stays 0 when no batch exists or its OutPrice is DBNull.
            float outPrice = 0f;
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id);
            if (dt.Rows.Count > 0)
                if (dt.Rows[0]["OutPrice"] != null && dt.Rows[0]["OutPrice"] != DBNull.Value)
                    outPrice = (float.Parse(dt.Rows[0]["OutPrice"].ToString()));
            return outPrice;
        }

        /// <summary>
        /// 出货方法
        /// </summary>
        /// <param name="id"></param>
        /// <param name="count"></param>
        public void OutSell(string id, float count, RetailChs retail)
        {
            //首先查询该药品的库存数量，判断是否大于0        
            int ListCount = mdcChsBatchDAL.GetOutSellGetMdcChsBatch(id).Rows.Count;
            // ListCount, counted just above from GetOutSellGetMdcChsBatch, decides whether this
            // sale may run a batch below zero. The batch named by retail.InStorageDate is tried
            // first. When it is gone, the first row for the id is used and retail.InStorageDate is
            // rewritten to match.
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id, retail.InStorageDate);
            // 如果同种药品不同批次，用此处查询找到另外批次药品数量！    
            if (dt.Rows.Count == 0)
            {
                dt = mdcChsBatchDAL.GetMdcChsBatch(id);
                // Throws IndexOutOfRangeException when the id has no batch at all.
                retail.InStorageDate = Convert.ToDateTime(dt.Rows[0]["InStorageDate"]);
            }
            float qcount = Convert.ToSingle(dt.Rows[0]["Count"]);
            float newCount = qcount - count;//剩余药品数量
            // With stock left over, or with only one batch, the count is lowered in place, even
            // below zero. retail is then inserted with the Count the caller set.
            if (newCount > 0 || ListCount == 1)
            {
                mdcChsBatchDAL.Update(id, retail.InStorageDate, qcount - count);
                retailChsDAL.Insert(retail);
            }
            else
            {
                ///如果只有一批则不需要进行以下操作
                //先把小于0的那批药品删了
                mdcChsBatchDAL.Delete(id, retail.InStorageDate);
                retail.Count = qcount;
                retailChsDAL.Insert(retail);
                retail.Count = Math.Abs(newCount);
                if (retail.Count > 0)
                {
                    OutSellOld(id, Math.Abs(newCount), retail);
                }
            }
        }

        /// <summary>
        /// 出售方法，从最初一家供应商开始销售
        /// 
        /// </summary>
        /// <param name="id">药品id</param>
        ///  <param name="count">出售数量</param>
        /// <returns></returns>
        public void OutSellOld(string id, float count, RetailChs retailChs)
        {
            // Walks the batches in the DAL's order and takes count out of each. The last row is
            // never deleted: it is set to zero on an exact match, or driven below zero when stock
            // runs out.
            DataTable dt = mdcChsBatchDAL.GetOutSellGetMdcChsBatch(id);
            int cot = dt.Rows.Count;//获取批次数量
            foreach (DataRow batchRow in dt.Rows)
            {
                int number = dt.Rows.IndexOf(batchRow);
                DateTime inStorageDate = DateTime.Parse(batchRow["InStorageDate"].ToString());
                retailChs.InStorageDate = inStorageDate;
                float newCou = float.Parse(batchRow["Count"].ToString());
                // 最简单的情况，没有出现另外批次时！
                if (count < newCou || cot == 1)
                {
                    // This batch covers the rest, or it is the only batch, so it absorbs the whole
                    // count (going negative if needed) and the walk ends.
                    retailChs.Count = count;
                    mdcChsBatchDAL.Update(id, inStorageDate, newCou - count);
                    retailChsDAL.Insert(retailChs);
                    break;
                }
                // 药品相等时
                if (count == newCou)
                {
                    // number + 1 equal to the row count means this is the last batch.
                    if (dt.Rows.Count == number + 1)
                    {
                        mdcChsBatchDAL.Update(id, inStorageDate, 0);
                    }
                    else
                    {
                        mdcChsBatchDAL.Delete(id, inStorageDate);
                    }
                    retailChs.Count = newCou;
                    retailChsDAL.Insert(retailChs);
                    break;
                }
                //当出现药品不够的情况
                if (dt.Rows.Count != number + 1)
                {
                    // This is not the last batch and count exceeds it, so the batch is deleted,
                    // recorded as sold in full, and the rest carries on. Example: batches of 4 and
                    // 6 with count 7. The first batch is deleted with a sale row of 4 and count
                    // drops to 3. The second is lowered to 3 with a sale row of 3, and the loop
                    // breaks.
                    count = count - newCou;
                    mdcChsBatchDAL.Delete(id, inStorageDate);
                    retailChs.Count = newCou;
                    retailChsDAL.Insert(retailChs);
                }
                else
                {
                    mdcChsBatchDAL.Update(id, inStorageDate, newCou - count);
                    retailChs.Count = count;
                    retailChsDAL.Insert(retailChs);
                }
            }
        }

        /// <summary>
        /// 出售方法，从最初一家供应商开始销售
        /// 
        /// </summary>
        /// <param name="id">药品id</param>
        ///  <param name="count">出售数量</param>
        /// <returns></returns>
        public void OutBatchSell(string id, float count, RetailChs retailChs)
        {
            // Sells from the one batch named by retailChs.InStorageDate and throws
            // IndexOutOfRangeException when that batch is missing. count only changes the stock;
            // retailChs is inserted with whatever Count it already holds.
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id, retailChs.InStorageDate);
            float newCou = Convert.ToSingle(dt.Rows[0]["Count"]);
            int cot = mdcChsBatchDAL.GetOutSellGetMdcChsBatch(id).Rows.Count;//获取批次数量
            // A batch emptied exactly is deleted only if other batches remain. Otherwise it is
            // kept, at zero or below.
            if (cot > 1 && (newCou - count == 0))
            {
                mdcChsBatchDAL.Delete(id, retailChs.InStorageDate);
            }
            else
            {
                mdcChsBatchDAL.Update(id, retailChs.InStorageDate, newCou - count);
            }
            retailChsDAL.Insert(retailChs);
        }


        /// <summary>
        /// Adds returned stock to the batch with this id and in-storage date. If that batch is
        /// gone, it is rebuilt from the matching in-storage history record: count becomes its
        /// stock, history Count its InCount and history Price its InPrice. With no history record
        /// either, the stock goes to the first batch returned for the id.
        /// </summary>
        public int ReturnMdcRoom(string id, float count, float outPrice, DateTime inDate)
        {
            DataTable dt = mdcChsBatchDAL.GetMdcChsBatch(id, inDate);
            if (dt.Rows.Count > 0)
            {
                float qcount = float.Parse(dt.Rows[0]["Count"].ToString());
                return mdcChsBatchDAL.Update(id, inDate, count + qcount);
            }
            else
            {
                // Quotes in id are doubled. inDate is formatted with the current culture for
                // Cdate.
                DataTable dtv = inStorageHistoryDAL.FindInChsStorage(string.Format(" where ChsMdcID='{0}' and InStorageDate=cdate('{1}') ", (id ?? "").Replace("'", "''"), inDate));
                if (dtv.Rows.Count > 0)
                {
                    MdcChsBatch mdcChsBatch = new MdcChsBatch();
                    mdcChsBatch.ID = dtv.Rows[0]["ChsMdcID"].ToString();
                    mdcChsBatch.BatchNumber = dtv.Rows[0]["BatchNumber"].ToString();
                    mdcChsBatch.Count = count;
                    // Empty effective or production dates in history are stored as a fixed default
                    // date rather than left unset.
                    if (!dtv.Rows[0]["EffectiveDate"].ToString().Equals(""))
                    {
                        mdcChsBatch.EffectiveDate = DateTime.Parse(dtv.Rows[0]["EffectiveDate"].ToString());
                    }
                    else
                    {
                        mdcChsBatch.EffectiveDate = DateTime.Parse("1753-01-01");
                    }
                    mdcChsBatch.InCount = float.Parse(dtv.Rows[0]["Count"].ToString());
                    mdcChsBatch.InPrice = float.Parse(dtv.Rows[0]["Price"].ToString());
                    mdcChsBatch.InStorageDate = inDate;
                    mdcChsBatch.Location = dtv.Rows[0]["Location"].ToString();
                    mdcChsBatch.OutPrice = outPrice;
                    // The rebuilt batch gets an empty PriceCode and the outPrice passed in.
                    mdcChsBatch.PriceCode = "";
                    if (!dtv.Rows[0]["ProductionDate"].ToString().Equals(""))
                    {
                        mdcChsBatch.ProductionDate = DateTime.Parse(dtv.Rows[0]["ProductionDate"].ToString());
                    }
                    else
                    {
                        mdcChsBatch.ProductionDate = DateTime.Parse("1753-01-01");
                    }
                    mdcChsBatch.SupplyFactoryCode = dtv.Rows[0]["SupplyFactoryCode"].ToString();
                    return mdcChsBatchDAL.Insert(mdcChsBatch);
                }
                else
                    return this.ReturnMdcRoom(id, count);
            }

        }

        /// <summary>
        /// Adds count to the first row from GetOutSellGetMdcChsBatch. Throws
        /// IndexOutOfRangeException when the id has no batch.
        /// </summary>
        public int ReturnMdcRoom(string id, float count)
        {
            DataTable dt = mdcChsBatchDAL.GetOutSellGetMdcChsBatch(id);
            float qcount = float.Parse(dt.Rows[0]["Count"].ToString());
            DateTime inStorageDate = DateTime.Parse(dt.Rows[0]["InStorageDate"].ToString());
            return mdcChsBatchDAL.Update(id, inStorageDate, count + qcount);
        }

        public DataTable GetScrapsMdcChsBatchByID(string id)
        {
            return mdcChsBatchDAL.GetScrapsMdcChsBatchByID(id);
        }

        public DataTable GetScrapsMdcChsBatchByChsCode(string chsCode)
        {
            return mdcChsBatchDAL.GetScrapsMdcChsBatchByChsCode(chsCode);
        }

        /// <summary>
        /// count is the new absolute stock of the batch, not an amount to subtract. Zero deletes
        /// the batch when the id has more than one batch row; otherwise the count is written as it
        /// is.
        /// </summary>
        public int OutBatchStorage(string id, DateTime inStorageDate, float count)
        {
            if (count == 0 && mdcChsBatchDAL.GetMdcChsBatch(id).Rows.Count > 1)
            {
                return mdcChsBatchDAL.Delete(id, inStorageDate);
            }
            else
            {
                return mdcChsBatchDAL.Update(id, inStorageDate, count);
            }

        }

        /// <summary>
        /// where is passed to the DAL unchanged.
        /// </summary>
        public DataTable FindChsBatch(string where)
        {
            return mdcChsBatchDAL.FindChsBatch(where);
        }
    }
}
