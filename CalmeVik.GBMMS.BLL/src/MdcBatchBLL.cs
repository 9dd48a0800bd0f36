/*
 * Manages stock batches of an item, keyed by bar code and in-storage date, and records sales
 * against them. Sales enter through OutSell, OutBatchSell or OutSellOld: each reduces or removes
 * batch rows through MdcBatchDAL and then writes the shared Retail object through RetailDAL.
 * OutSell hands any quantity its chosen batch cannot cover on to OutSellOld. Returns go through
 * ReturnMdcRoom, which adds to an existing batch, rebuilds a missing one from InStorageHistoryDAL,
 * or falls back to the first batch found. The DAL's Update takes the new stock level rather than a
 * difference, so callers compute it first.
 */
using System;
using System.Data;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// MdcBatchBLL 的摘要说明
    /// 药品库存类
    /// </summary>
    public class MdcBatchBLL
    {
        #region 构造函数
        public MdcBatchBLL()
        { }
        #endregion
        /// <summary>
        /// Batch table access; every stock read and write in this class goes through it.
        /// </summary>
        private MdcBatchDAL mdcBatchDAL = new MdcBatchDAL();
        /// <summary>
        /// Writes sale rows, once per batch touched, after the matching stock change.
        /// </summary>
        private RetailDAL retailDAL = new RetailDAL();
        /// <summary>
        /// Read only by ReturnMdcRoom, to rebuild a batch row that no longer exists.
        /// </summary>
        private InStorageHistoryDAL inStorageHistoryDAL = new InStorageHistoryDAL();
        /// <summary>
        /// 获得药品进销存
        /// </summary>
        /// <param name="start">起始日期</param>
        /// <param name="end">结束日期</param>
        /// <returns>进销存DataSet</returns>
        public DataTable GetBatchPriceInfoInStr(DateTime start, DateTime end)
        {
            return mdcBatchDAL.GetBatchPriceInfoInStr(start, end); ;
        }

        /// <summary>
        /// 获得药品进销存(每笔药品)
        /// </summary>
        /// <param name="start">起始日期</param>
        /// <param name="end">结束日期</param>
        /// <returns>进销存DataSet</returns>
        public DataTable GetBatchPriceInfo(DateTime start, DateTime end)
        {
            return mdcBatchDAL.GetBatchPriceInfo(start, end);
        }
        /// <summary>
        /// 获取药品进销存(商品进销存)
        /// </summary>
        /// <param name="chs">药品ID</param>
        /// <returns>进销存DataSet</returns>
        public DataTable GetBatchPriceInfoByChs(string chs)
        {
            return mdcBatchDAL.GetBatchPriceInfoByChs(chs);
        }
        /// <summary>
        /// 获取每笔药品进销存
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>每笔药品进销存</returns>
        public DataTable GetBatchPriceInfo(string barCode)
        {
            return mdcBatchDAL.GetBatchPriceInfo(barCode);
        }
        /// <summary>
        /// 更改批发日期
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">批发日期</param>
        /// <param name="editDate">要更改的日期</param>
        /// <returns></returns>
        public int UpdatePriceDate(string barCode, DateTime inDate, DateTime editDate)
        {
            return mdcBatchDAL.UpdatePriceDate(barCode, inDate, editDate);
        }

        /// <summary>
        /// 清空库存;
        /// </summary>
        public int Delete()
        {
            return mdcBatchDAL.Delete();
        }
        /// <summary>
        /// 进库药品存储
        /// </summary>
        /// <param name="mdcBatch"></param>
        public int Intert(MdcBatch mdcBatch)
        {
            return mdcBatchDAL.Insert(mdcBatch);
        }

        /// <summary>
        /// 入库后删除此次药品库存
        /// </summary>
        public int InStorageDelete(string barCode)
        {
            return mdcBatchDAL.InStorageDelete(barCode);
        }
        /// <summary>
        /// 更改库存
        /// </summary>
        /// <param name="mdcBatch"></param>
        public int Update(MdcBatch mdcBatch)
        {
            return mdcBatchDAL.Update(mdcBatch);
        }
        /// <summary>
        /// 根据药品条码,入库日期删除库存
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入库日期</param>
        /// <returns></returns>
        public int Delete(string barCode, DateTime inDate)
        {
            return mdcBatchDAL.Delete(barCode, inDate);
        }
        /// <summary>
        /// 根据药品条码删除库存
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns></returns>
        public int Delete(string barCode)
        {
            return mdcBatchDAL.Delete(barCode);
        }
        /// <summary>
        /// 获得每个药品的数量
        /// </summary>
        /// <returns></returns>
        public DataTable GetMdcBatch(string barCode)
        {
            return mdcBatchDAL.GetMdcBatch(barCode);
        }
        /// <summary>
        /// 根据dataRow转换成View对象
        /// </summary>
        /// <param name="curRow"></param>
        /// <returns></returns>
        public MdcBatchView ToMdcBatchView(DataRow curRow)
        {
            MdcBatchView mdcBatchView = new MdcBatchView();
            mdcBatchView.BarCode = curRow["BarCode"].ToString();
            mdcBatchView.BatchNumber = curRow["BatchNumber"].ToString();
            // Count, InPrice, OutPrice, InStorageDate and InCount are parsed without an empty
            // check, so a DBNull in any of them throws FormatException.
            mdcBatchView.Count = int.Parse(curRow["Count"].ToString());

            // Empty effective and production dates are skipped, leaving the view's default values.
            if (curRow["EffectiveDate"].ToString() != "")
                mdcBatchView.EffectiveDate = DateTime.Parse(curRow["EffectiveDate"].ToString());
            mdcBatchView.InPrice = float.Parse(curRow["InPrice"].ToString());
            mdcBatchView.OutPrice = float.Parse(curRow["OutPrice"].ToString());
            if (curRow["ProductionDate"].ToString() != "")
                mdcBatchView.ProductionDate = DateTime.Parse(curRow["ProductionDate"].ToString());
            mdcBatchView.SupplyFactory = curRow["SupplyFactory"].ToString();
            mdcBatchView.SupplyFactoryCode = curRow["SupplyFactoryCode"].ToString();
            mdcBatchView.InStorageDate = DateTime.Parse(curRow["InStorageDate"].ToString());
            mdcBatchView.InCount = int.Parse(curRow["InCount"].ToString());
            mdcBatchView.Location = curRow["Location"].ToString();
            return mdcBatchView;
        }

        /// <summary>
        /// 根据药品条码获得MdcBatchView对象
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns>MdcBatchView对象</returns>
        public MdcBatchView GetMdcBatchView(string barCode)
        {
            // Returns an empty view rather than null when no batch matches, so a missing batch
            // cannot be detected by a null check.
            MdcBatchView mdcBatchView = new MdcBatchView();
            DataTable db = mdcBatchDAL.GetMdcBatch(barCode);
            if (db.Rows.Count > 0)
            {
                // With several batches for one bar code, only the first row the DAL returns is
                // used.
                DataRow curRow = db.Rows[0];
                mdcBatchView = ToMdcBatchView(curRow);
            }
            return mdcBatchView;
        }
        /// <summary>
        /// 根据药品条码,入库日期获得MdcBatchView对象
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inDate">入库日期</param>
        /// <returns>MdcBatchView对象</returns>
        public MdcBatchView GetMdcBatch(string barCode, DateTime inDate)
        {
            MdcBatchView mdcBatchView = new MdcBatchView();
            DataTable db = mdcBatchDAL.GetMdcBatch(barCode, inDate);
            if (db.Rows.Count > 0)
            {
                DataRow curRow = db.Rows[0];
                mdcBatchView = ToMdcBatchView(curRow);
            }
            return mdcBatchView;
        }
        /// <summary>
        /// 通过药品及批号获得库存的明细数量
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="batchNumber">按批号</param>
        /// <returns></returns>
        public DataTable GetMdcBatch(string barCode, string batchNumber)
        {
            return mdcBatchDAL.GetMdcBatch(barCode, batchNumber);
        }

        /// <summary>
        /// 当前库存中是否已经存在药品批号
        /// </summary>
        /// <param name="barCode">当前药品条码</param>
        /// <param name="batchNumber">当前药品批号</param>
        /// <returns>true药品批号已经存在否则false</returns>
        public bool IsExistBatch(string barCode, string batchNumber)
        {
            // True when at least one batch row has this bar code and batch number.
            return mdcBatchDAL.GetMdcBatch(barCode, batchNumber).Rows.Count > 0;
        }

        /// <summary>
        /// 通过药品条码获得药品的交易方式
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns></returns>
        public string GetLocation(string barCode)
        {
            DataTable mdcInfoRule = mdcBatchDAL.GetMdcBatch(barCode);
            if (mdcInfoRule.Rows.Count > 0)
            {
                // The DataRow indexer gives DBNull, not null, for an empty cell, so this test
                // passes and DBNull's ToString returns an empty string.
                if (mdcInfoRule.Rows[0]["Location"] != null)
                    return mdcInfoRule.Rows[0]["Location"].ToString();
            }
            return "";
        }

        /// <summary>
        /// 通过药品条码获得药品的销售价格
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns></returns>
        public float GetOutPrice(string barCode)
        {
            float retVal = 0;
            DataTable mdcInfoRule = mdcBatchDAL.GetMdcBatch(barCode);
            if (mdcInfoRule.Rows.Count > 0)
            {
                // DBNull is tested here too, so an empty price returns 0 instead of failing in
                // float.Parse.
                if (mdcInfoRule.Rows[0]["OutPrice"] != null && mdcInfoRule.Rows[0]["OutPrice"] != DBNull.Value)
                    retVal = float.Parse(mdcInfoRule.Rows[0]["OutPrice"].ToString());
            }
            return retVal;
        }


        /// <summary>
        /// 通过药品条码获得价格码
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns></returns>
        public string GetPriceCode(string barCode)
        {
            DataTable mdcInfoRule = mdcBatchDAL.GetMdcBatch(barCode);
            if (mdcInfoRule.Rows.Count > 0)
            {
                // As in GetLocation, a DBNull PriceCode passes this test and yields an empty
                // string; the fixed fallback below is reached only when no batch exists.
                if (mdcInfoRule.Rows[0]["PriceCode"] != null)
                    return mdcInfoRule.Rows[0]["PriceCode"].ToString();
            }
            return "000001";//默认取零售价格
        }

        /// <summary>
        /// 药品出售老库存
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="count">药品数量</param>
        /// <param name="retail">零售实体</param>
        public void OutSellOld(string barCode, int count, Retail retail)
        {
            //按入库日期倒叙查找当前的库存
            DataTable outSellGetMdcBatch = mdcBatchDAL.GetOutSellGetMdcBatch(barCode);
            // Lets a lone batch be treated specially: with one batch, the whole remaining count is
            // taken from it even if that leaves its stock below zero.
            int maxCount = outSellGetMdcBatch.Rows.Count;//药品批次数量

            // The DataTable is read once up front, so deleting or updating rows through the DAL
            // during the loop does not change what is enumerated.
            foreach (System.Data.DataRow currentRow in outSellGetMdcBatch.Rows)
            {
                int i = outSellGetMdcBatch.Rows.IndexOf(currentRow);//序列标志
                DateTime inStorageDate = DateTime.Parse(currentRow["InStorageDate"].ToString());//入库日期
                int currentCount = int.Parse(currentRow["Count"].ToString());//附现库存
                // retail is reused for every insert in this loop, so its date and Count are reset
                // for each batch before each write.
                retail.InStorageDate = inStorageDate;

                // Worked example with batches holding 5 and 10 and a count of 7. The first row
                // goes to the last branch, deletes its batch and records 5, leaving a count of 2.
                // The second row takes this branch, stores 8 and records 2.
                if ((count < currentCount) || (maxCount == 1))
                {
                    retail.Count = count;//确定零售数量
                    mdcBatchDAL.Update(barCode, inStorageDate, currentCount - count);//更新库存数量
                    retailDAL.Insert(retail);//插入零售表数据(会调用存储过程)
                    break;
                }
                else if (count == currentCount)
                {
                    // On an exact match the last row is set to 0 instead of being deleted, so one
                    // row stays for the bar code; earlier rows are deleted.
                    if (outSellGetMdcBatch.Rows.Count == i + 1)
                        mdcBatchDAL.Update(barCode, inStorageDate, 0);
                    else
                        mdcBatchDAL.Delete(barCode, inStorageDate);//删除当前库存批次
                    retail.Count = currentCount;
                    retailDAL.Insert(retail);//插入零售表数据(会调用存储过程)
                    break;
                }
                else
                {
                    // If this is not the last row, the whole batch is consumed and the rest
                    // carried forward. On the last row the remainder is taken from it anyway, e.g.
                    // 3 left against 2 in stock stores -1.
                    if (outSellGetMdcBatch.Rows.Count != i + 1)
                    {
                        count = count - currentCount;//重置库存
                        mdcBatchDAL.Delete(barCode, inStorageDate);//删除当前库存批次
                        retail.Count = currentCount;
                        retailDAL.Insert(retail);//插入零售表数据(会调用存储过程)
                    }
                    else
                    {
                        mdcBatchDAL.Update(barCode, inStorageDate, currentCount - count);//更新库存数量
                        retail.Count = count;//确定零售数量
                        retailDAL.Insert(retail);//插入零售表数据(会调用存储过程)
                    }
                }
            }
        }

        /// <summary>
        /// 药品出售
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="count">零售药品数量</param>
        /// <param name="retail">零售实体</param>
        public void OutSell(string barCode, int count, Retail retail)
        {
            // Counts all batches for the bar code, to know whether this one is the only one.
            int maxCount = mdcBatchDAL.GetOutSellGetMdcBatch(barCode).Rows.Count;
            DataTable curTable = mdcBatchDAL.GetMdcBatch(barCode, retail.InStorageDate);
            // If no batch matches retail's in-storage date, the first batch for the bar code is
            // used and retail's date is changed to it; with no batch at all, Rows[0] throws.
            if (curTable.Rows.Count == 0)//时间查到有问题;则按1900按单品进行查找;
            {
                curTable = mdcBatchDAL.GetMdcBatch(barCode);
                retail.InStorageDate = Convert.ToDateTime(curTable.Rows[0]["InStorageDate"]);
            }
            int curCount = Convert.ToInt32(curTable.Rows[0]["Count"]);
            int curChanged = curCount - count;
            // Reduces in place when stock remains or the batch is the only one; retail is written
            // with the Count the caller set.
            if (curChanged > 0 || maxCount == 1)//减去以后更新;
            {
                mdcBatchDAL.Update(barCode, retail.InStorageDate, curCount - count);
                retailDAL.Insert(retail);
            }
            else //需要删除;
            {
                //删除批量;
                mdcBatchDAL.Delete(barCode, retail.InStorageDate);
                // The emptied batch is recorded with its full count, then the shortfall goes to
                // OutSellOld, which reads the batches again. Example: stock 3, count 5, two
                // batches gives delete, record 3, then OutSellOld for 2. When stock equals count
                // the shortfall is 0 and nothing more is sold.
                retail.Count = curCount;
                retailDAL.Insert(retail);
                retail.Count = Math.Abs(curChanged);
                if (retail.Count > 0)
                {
                    OutSellOld(barCode, Math.Abs(curChanged), retail);
                }

            }
        }
       

       

        /// <summary>
        /// 按批号药品出售
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="count">零售药品数量</param>
        /// <param name="retail">零售实体</param>
        public void OutBatchSell(string barCode, int count, Retail retail)
        {
            // Needs a batch on retail's exact date; if there is none, Rows[0] throws, and there is
            // no fallback as in OutSell.
            DataTable curTable = mdcBatchDAL.GetMdcBatch(barCode, retail.InStorageDate);
            int curCount = Convert.ToInt32(curTable.Rows[0]["Count"]);
            int maxCount = mdcBatchDAL.GetOutSellGetMdcBatch(barCode).Rows.Count;
            // The batch is deleted only when it is emptied exactly and other batches remain.
            // Otherwise its stock is set to curCount - count, which can go below zero. retail is
            // written unchanged either way.
            if ((maxCount > 1) && ((curCount - count == 0)))
            {
                mdcBatchDAL.Delete(barCode, retail.InStorageDate);
            }
            else
            {
                mdcBatchDAL.Update(barCode, retail.InStorageDate, curCount - count);
            }
            retailDAL.Insert(retail);
        }
        /// <summary>
        /// 药品库存出库
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="inStorageDate">当前药品的入库日期</param>
        /// <param name="count">零售药品数量</param>
        public int OutBatchStorage(string barCode, DateTime inStorageDate, int count)
        {
            // count is the new stock level for the batch. At 0 the batch is deleted only while the
            // bar code has more than one row, so the last row is kept at 0.
            if (count == 0)
            {
                if (mdcBatchDAL.GetMdcBatch(barCode).Rows.Count > 1)
                {
                    return mdcBatchDAL.Delete(barCode, inStorageDate);
                }
            }
            return mdcBatchDAL.Update(barCode, inStorageDate, count);
        }

        /// <summary>
        /// 药品退库存
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="count">药品数量</param>
        /// <param name="outPrice">零售价格</param>
        /// <param name="inDate">入库日期</param>
        public int ReturnMdcRoom(string barCode, int count, float outPrice, DateTime inDate)
        {
            DataTable inHistory;//从库存中查找
            // Three cases follow: the dated batch still exists, only its history record exists, or
            // neither does.
            DataTable mdcBatch = mdcBatchDAL.GetMdcBatch(barCode, inDate);
            if (mdcBatch.Rows.Count > 0)
            {
                int currentCount = int.Parse(mdcBatch.Rows[0]["Count"].ToString());
                // Existing batch: the returned amount is added to its stock.
                return mdcBatchDAL.Update(barCode, inDate, count + currentCount);
            }
            else
            {
                // The bar code has its single quotes doubled, and null becomes an empty string,
                // before it is placed in the condition; the date is inserted as its default
                // ToString text inside cdate.
                inHistory = inStorageHistoryDAL.FindInStorage(string.Format(" where BarCode='{0}' and InStorageDate=cdate('{1}') ", (barCode ?? "").Replace("'", "''"), inDate));
                // If there is no history either, the amount is added to the first batch of the
                // sell-order query through the two-argument overload.
                if (inHistory.Rows.Count > 0)
                {
                    MdcBatch mdcBatchOut = new MdcBatch();
                    mdcBatchOut.BarCode = inHistory.Rows[0]["BarCode"].ToString();
                    mdcBatchOut.BatchNumber = inHistory.Rows[0]["BatchNumber"].ToString();
                    // The rebuilt batch holds only the returned amount, while InCount and InPrice
                    // come from the history row's Count and Price.
                    mdcBatchOut.Count = count;
                    if (!inHistory.Rows[0]["EffectiveDate"].ToString().Equals(""))
                    {
                        mdcBatchOut.EffectiveDate = DateTime.Parse(inHistory.Rows[0]["EffectiveDate"].ToString());
                    }
                    else
                    {
                        // A missing effective date is filled with the fixed date in the code, as
                        // is a missing production date below.
                        mdcBatchOut.EffectiveDate = DateTime.Parse("1753-01-01");
                    }
                    mdcBatchOut.InCount = int.Parse(inHistory.Rows[0]["Count"].ToString());
                    mdcBatchOut.InPrice = float.Parse(inHistory.Rows[0]["Price"].ToString());
                    mdcBatchOut.InStorageDate = inDate;
                    mdcBatchOut.Location = inHistory.Rows[0]["Location"].ToString();
                    mdcBatchOut.OutPrice = outPrice;
                    // With PriceCode empty, GetPriceCode returns an empty string for this batch
                    // rather than its fallback.
                    mdcBatchOut.PriceCode = "";
                    if (!inHistory.Rows[0]["ProductionDate"].ToString().Equals(""))
                    {
                        mdcBatchOut.ProductionDate = DateTime.Parse(inHistory.Rows[0]["ProductionDate"].ToString());
                    }
                    else
                    {
                        mdcBatchOut.ProductionDate = DateTime.Parse("1753-01-01");
                    }
                    mdcBatchOut.SupplyFactoryCode = inHistory.Rows[0]["SupplyFactoryCode"].ToString();
                    return mdcBatchDAL.Insert(mdcBatchOut);
                }
                else return ReturnMdcRoom(barCode, count);
            }
        }

        /// <summary>
        /// 药品退库存
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <param name="count">药品数量</param>
        public int ReturnMdcRoom(string barCode, int count)
        {
            DataTable outSellGetMdcBatch = mdcBatchDAL.GetOutSellGetMdcBatch(barCode);
            // Uses the first row of the sell-order query; with no batches, Rows[0] throws.
            int currentCount = int.Parse(outSellGetMdcBatch.Rows[0]["Count"].ToString());//附现库存
            DateTime inStorageDate = DateTime.Parse(outSellGetMdcBatch.Rows[0]["InStorageDate"].ToString());//入库日期
            return mdcBatchDAL.Update(barCode, inStorageDate, count + currentCount);//更新库存数量
        }

        /// <summary>
        /// 查找药品摘要记录
        /// </summary>
        /// <param name="barCode">药品条码</param>
        /// <returns></returns>
        public DataTable GetScrapsMdcBatchByBarCode(string barCode)
        {
            return mdcBatchDAL.GetScrapsMdcBatchByBarCode(barCode);
        }

        /// <summary>
        /// 按中西药标志查找药品摘要记录
        /// </summary>
        /// <param name="chsCode">药品条码</param>
        /// <returns></returns>
        public DataTable GetScrapsMdcBatchByChsCode(string chsCode)
        {
            return mdcBatchDAL.GetScrapsMdcBatchByChsCode(chsCode);
        }

        /// <summary>
        /// 查找只有一条信息的药品记录
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>查询结果</returns>
        public DataTable FindBatch(String where)
        {
            // The where text goes to the DAL unchanged, so callers build it.
            return mdcBatchDAL.FindBatch(where);
        }
    }
}
