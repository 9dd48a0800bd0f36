/*
 * Turns rows of a sale or issue grid into retail records and passes them, row by row, to the
 * Western (keyed by barcode) or Chinese (keyed by ID) batch business objects. It also builds the
 * issue numbers those records carry. A caller picks an issue type from GetOutStorage and derives a
 * consumption ID from that type's code. It then passes the grid and the ID to one of the Out...
 * methods, which call ToRetail or ToRetailChs for each row. The lookup methods fill combo boxes
 * with Bind pairs, and the last members forward edits of the pending outbound lists to their BLL
 * objects.
 */
using System;
using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.BLL;
using System.Windows.Forms;
using System.Data;

namespace CalmeVik.GBMMS.Facade
{
    public class OutStorageFCD
    {
        /// <summary>
        /// Each facade instance creates its own BLL objects, and nothing here is static, so two
        /// OutStorageFCD instances share no state at this level.
        /// </summary>
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        /// <summary>
        /// Both issue-number generators use this object; they differ only in the CX or CZ prefix
        /// they hand to GetMaxID.
        /// </summary>
        private ConsumptionBLL consumptionBLL = new ConsumptionBLL();
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        private RetailBLL retailBLL = new RetailBLL();
        private RetailChsBLL retailChsBLL = new RetailChsBLL();
        private MemberCardBLL memberCardBLL = new MemberCardBLL();
        private OutContactShopBLL outContactShopBLL = new OutContactShopBLL();
        private OutMdcStorageBLL outMdcStorageBLL = new OutMdcStorageBLL();
        private OutMdcChsStorageBLL outMdcChsStorageBLL = new OutMdcChsStorageBLL();

        /// <summary>
        /// 取得出库类型
        /// </summary>
        /// <returns></returns>
        public Bind[] GetOutStorage()
        {
            // Rows are copied in table order, so index i of the returned array matches row i. An
            // empty table gives an empty array, not null.
            DataTable dt = baseInfoBLL.GetBaseInfos('C', "CK");
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }

        /// <summary>
        /// 取得物流联系单位
        /// </summary>
        /// <returns></returns>
        public Bind[] GetMdcConnectShop()
        {
            // Same conversion as GetOutStorage; only the letter and code passed to GetBaseInfos
            // differ. GetMdcChsConnectShop below passes 'Z' in place of 'X'.
            DataTable dt = baseInfoBLL.GetBaseInfos('X', "WL");
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }

        /// <summary>
        /// 取得物流联系单位
        /// </summary>
        /// <returns></returns>
        public Bind[] GetMdcChsConnectShop()
        {
            DataTable dt = baseInfoBLL.GetBaseInfos('Z', "WL");
            Bind[] _type = new Bind[dt.Rows.Count];
            int j;
            foreach (DataRow dr in dt.Rows)
            {
                j = dt.Rows.IndexOf(dr);
                _type[j] = new Bind(dr["Name"].ToString(), dr["Code"].ToString());
            }
            return _type;
        }
        /// <summary>
        /// 取得西药出库流水号
        /// </summary>
        /// <param name="outStorageCode"></param>
        /// <returns></returns>
        public string GetNewMdcConsumptionID(string outStorageCode)
        {
            // Takes the last two characters of the type code, so the code must be at least two
            // characters long or Substring throws. For a code ending in "01" the prefix becomes
            // "CX01" followed by today's date as yyMMdd.
            string _type=outStorageCode.Substring(outStorageCode.Length-2,2);
            string strID = "CX" + _type + System.DateTime.Now.ToString("yyMMdd");
            // GetMaxID returns the highest sequence already stored for this prefix. Adding one and
            // padding to four digits turns a maximum of 7 into the suffix "0008".
            int maxID = consumptionBLL.GetMaxID(strID);
            maxID++;
            return strID + maxID.ToString("0000");
        }

        /// <summary>
        /// 取得中药出库流水号
        /// </summary>
        /// <param name="outStorageCode"></param>
        /// <returns></returns>
        public string GetNewMdcChsConsumptionID(string outStorageCode)
        {
            // Same scheme as the Western version but with a CZ prefix. It reads from the same
            // consumptionBLL.GetMaxID, so the two series stay apart only because their prefixes
            // differ.
            string _type = outStorageCode.Substring(outStorageCode.Length - 2, 2);
            string strID = "CZ" + _type + System.DateTime.Now.ToString("yyMMdd");
            int maxID = consumptionBLL.GetMaxID(strID);
            maxID++;
            return strID + maxID.ToString("0000");
        }
        /// <summary>
        /// 插入出库流水对应单位
        /// </summary>
        /// <param name="consumptionID">消费单ID</param>
        /// <param name="contactShopCode">联系单位代码</param>
        /// <returns></returns>
        public int InsertOutContactShop(string consumptionID, string contactShopCode)
        {
            // Links a consumption ID, such as one made by the generators above, to a contact shop
            // code; the BLL's return value is passed back unchanged.
            return outContactShopBLL.Insert(consumptionID, contactShopCode);
        }
        /// <summary>
        /// 转换datagridview数据到零售(西药)
        /// </summary>
        /// <param name="curRow">当前行</param>
        /// <returns></returns>
        public Retail ToRetail(DataGridViewRow curRow,string id)
        {
            // Every named cell must hold a value. Value.ToString() on an empty cell throws, and
            // int.Parse or float.Parse throw on text that is not a number, so one bad row stops
            // the conversion.
            Retail _retail = new Retail();
            _retail.BarCode = curRow.Cells["BarCode"].Value.ToString();
            _retail.ConsumptionID=id;
            _retail.Count =int.Parse( curRow.Cells["SellCount"].Value.ToString());            
            // Discount is always set to 100, and RetailDate to today's date with the time removed,
            // whatever the grid holds.
            _retail.Discount =100;
            _retail.InPrice=float.Parse(curRow.Cells["InPrice"].Value.ToString());
            _retail.OutPrice=float.Parse(curRow.Cells["OutPrice"].Value.ToString());
            _retail.RetailDate=DateTime.Now.Date;
            _retail.UnitCode=curRow.Cells["UnitCode"].Value.ToString();
            // InStorageDate is parsed from the cell's string form, so it must be in a format
            // DateTime.Parse accepts under the current culture.
            _retail.InStorageDate = DateTime.Parse(curRow.Cells["InStorageDate"].Value.ToString());
            _retail.PriceCode= curRow.Cells["PriceCode"].Value.ToString();
            
            return _retail;
            
        }
        /// <summary>
        /// 转换datagridview数据到零售(中药)
        /// </summary>
        /// <param name="curRow">当前行</param>
        /// <returns></returns>
        public RetailChs ToRetailChs(DataGridViewRow curRow,string id)
        {
            RetailChs _retail = new RetailChs();
            // Chinese records are keyed by ChsMdcID instead of BarCode, and Count is parsed as
            // float rather than int, so quantities such as 2.5 are allowed. The rest mirrors
            // ToRetail.
            _retail.ChsMdcID=curRow.Cells["ChsMdcID"].Value.ToString();
            _retail.ConsumptionID=id;
            _retail.Count =float.Parse( curRow.Cells["SellCount"].Value.ToString());            
            _retail.Discount =100;
            _retail.InPrice=float.Parse(curRow.Cells["InPrice"].Value.ToString());
            _retail.OutPrice=float.Parse(curRow.Cells["OutPrice"].Value.ToString());
            _retail.RetailDate=DateTime.Now.Date;
            _retail.UnitCode=curRow.Cells["UnitCode"].Value.ToString();
            _retail.InStorageDate = DateTime.Parse(curRow.Cells["InStorageDate"].Value.ToString());
            _retail.PriceCode= curRow.Cells["PriceCode"].Value.ToString();
            
            return _retail;
            
        }
        /// <summary>
        /// 出库流水
        /// </summary>
        /// <param name="dataGrid">一次开出的药品</param>
        /// <param name="consumpID">消费单号</param>
        public void OutStorage(DataGridView dataGrid,string consumpID)
        {
            string barCode;
            int sellCount;          
            // Each row goes to OutSell on its own, with no transaction across the grid here. If a
            // later row throws, earlier rows have already been passed on.
            foreach (DataGridViewRow curRow in dataGrid.Rows)
            {
                barCode = curRow.Cells["BarCode"].Value.ToString();
                // The quantity is parsed here and again inside ToRetail; both read the same
                // SellCount cell, so the two values agree.
                sellCount = int.Parse(curRow.Cells["SellCount"].Value.ToString());                
                mdcBatchBLL.OutSell(barCode, sellCount, ToRetail(curRow,consumpID));
            }
        }
        /// <summary>
        /// 出货架库存批次
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="consumpID"></param>
        public void OutBatchStorage(DataGridView dataGrid, string consumpID)
        {
            string barCode;
            int sellCount;
            foreach (DataGridViewRow curRow in dataGrid.Rows)
            {
                barCode = curRow.Cells["BarCode"].Value.ToString();
                sellCount = int.Parse(curRow.Cells["SellCount"].Value.ToString());
                // Differs from OutStorage only in calling OutBatchSell instead of OutSell; row
                // conversion and consumption ID handling are the same.
                mdcBatchBLL.OutBatchSell(barCode, sellCount, ToRetail(curRow, consumpID));
            }
        }

        /// <summary>
        /// 出库流水
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="consumpID"></param>
        public void OutChsStorage(DataGridView dataGrid, string consumpID)
        {
            string id;
            float sellCount;
            foreach (DataGridViewRow curRow in dataGrid.Rows)
            {
                 id= curRow.Cells["ChsMdcID"].Value.ToString();
                sellCount =float.Parse ( curRow.Cells["SellCount"].Value.ToString());                
                // Quantities stay float for Chinese medicines, matching RetailChs.Count, and each
                // row goes to mdcChsBatchBLL.OutSell keyed by ChsMdcID.
                mdcChsBatchBLL.OutSell(id, sellCount, ToRetailChs(curRow, consumpID));
            }
        }

        /// <summary>
        /// 出中药药库库存批次
        /// </summary>
        /// <param name="dataGrid"></param>
        /// <param name="consumpID"></param>
        public void OutBatchChsStorage(DataGridView dataGrid, string consumpID)
        {
          string id;
          float sellCount;
          foreach (DataGridViewRow curRow in dataGrid.Rows)
          {
              id = curRow.Cells["ChsMdcID"].Value.ToString();
              sellCount = float.Parse(curRow.Cells["SellCount"].Value.ToString());
              // Batch counterpart of OutChsStorage: it calls OutBatchSell with the same per-row
              // data.
              mdcChsBatchBLL.OutBatchSell(id, sellCount, ToRetailChs(curRow, consumpID));
          }
        }

        /// <summary>
        /// The remaining members pass straight through to outMdcStorageBLL or outMdcChsStorageBLL
        /// and return whatever those calls return.
        /// </summary>
        public DataTable GetOutMdcStorage()
        {
            return outMdcStorageBLL.GetOutMdcStorage();
        }
        public int Insert(string barCode, float outPrice, int sellCount)
        {
            return outMdcStorageBLL.Insert(barCode, outPrice, sellCount);
        }
        public int Update(string barCode, float outPrice, int sellCount)
        {
            return outMdcStorageBLL.Update(barCode, outPrice, sellCount);
        }
        public int Delete(string barCode)
        {
            return outMdcStorageBLL.Delete(barCode);
        }
        public int Delete()
        {
            return outMdcStorageBLL.Delete();
        }

        public DataTable GetOutMdcChsStorage()
        {
            return outMdcChsStorageBLL.GetOutMdcChsStorage();
        }
        public int InsertChs(string id, float outPrice, int sellCount)
        {
            return outMdcChsStorageBLL.Insert(id, outPrice, sellCount);
        }
        public int UpdateChs(string id, float outPrice, float  sellCount)
        {
            return outMdcChsStorageBLL.Update(id, outPrice, sellCount);
        }
        public int DeleteChs(string id)
        {
            return outMdcChsStorageBLL.Delete(id);
        }
        public int DeleteChs()
        {
            return outMdcChsStorageBLL.Delete();
        }
    }
}
