/*
 * The retail front desk's facade (010 SellMedicine, 004 finds, 019 stock out), which the first
 * commit lacks. Members that stand under the same names in the BLL classes are passed on; the
 * sale itself lowers the batches (MdcBatchBLL/MdcChsBatchBLL.OutSell, which also write Retail and
 * RetailChs), and Consumption, ConsumptionPay and the member card are written here.
 * Retail sale numbers are "X" (medicine) or "Z" (herbal) + yyyyMMdd + a 5-digit sequence of the
 * day, the form ConsumptionBLL.GetMaxID reads back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// 零售外观类
    /// </summary>
    public class SellMedicineFCD
    {
        /// <summary>
        /// Each facade instance creates its own BLL objects, including its own ConsumptionBLL,
        /// which is the one the sale-number methods query.
        /// </summary>
        private ConsumptionBLL consumptionBLL = new ConsumptionBLL();
        private ConsumptionPayBLL consumptionPayBLL = new ConsumptionPayBLL();
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        private MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        private MdcBatchBLL mdcBatchBLL = new MdcBatchBLL();
        private MdcChsBatchBLL mdcChsBatchBLL = new MdcChsBatchBLL();
        private MdcPriceBLL mdcPriceBLL = new MdcPriceBLL();
        private MdcChsPriceBLL mdcChsPriceBLL = new MdcChsPriceBLL();
        private RetailBLL retailBLL = new RetailBLL();
        private RetailChsBLL retailChsBLL = new RetailChsBLL();
        private MemberCardBLL memberCardBLL = new MemberCardBLL();
        private ReturnedMedicineBLL returnedMedicineBLL = new ReturnedMedicineBLL();
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        /// <summary>
        /// Used only for the pinyin-code lookups of western and herbal stock.
        /// </summary>
        private StorageManageFCD storageManageFCD = new StorageManageFCD();

        #region 单号
        /// <summary>
        /// 西药零售单号
        /// </summary>
        public string GetNewMdcConsumptionID()
        {
            string id = "X" + DateTime.Now.ToString("yyyyMMdd");
            // The sequence is the value returned for the prefix plus one, padded to five digits.
            // For example, a return of 41 gives X, the yyyyMMdd date, then 00042. Values past
            // 99999 print in full and are not cut.
            return id + (consumptionBLL.GetNewMdcConsumptionID(id) + 1).ToString("00000");
        }

        /// <summary>
        /// 中药零售单号
        /// </summary>
        public string GetNewMdcChsConsumptionID()
        {
            string id = "Z" + DateTime.Now.ToString("yyyyMMdd");
            // Same form with the prefix Z, using the herbal counterpart of the lookup on the same
            // ConsumptionBLL.
            return id + (consumptionBLL.GetNewMdcChsConsumptionID(id) + 1).ToString("00000");
        }
        #endregion

        #region 药品查询
        public DataTable GetSell(string barCode)
        {
            return mdcRoomBLL.GetSell(barCode);
        }

        /// <summary>
        /// Runs the same MdcRoomBLL.GetSell query as GetSell.
        /// </summary>
        public DataTable GetSellMdcRoom(string barCode)
        {
            return mdcRoomBLL.GetSell(barCode);
        }

        public DataTable GetBatchSell(string barCode, DateTime inDate)
        {
            return mdcRoomBLL.GetBatchSell(barCode, inDate);
        }

        /// <summary>
        /// The herbal lookups take the herbal ID where the western ones take a barcode.
        /// </summary>
        public DataTable GetSellMdcChsRoom(string id)
        {
            return mdcChsRoomBLL.GetSell(id);
        }

        public DataTable GetSellMdcChsRoom(string id, DateTime inDate)
        {
            // This overload calls the batch query with the in-storage date instead of the plain
            // sell query.
            return mdcChsRoomBLL.GetBatchSell(id, inDate);
        }

        /// <summary>
        /// 按拼音码查西药:Name 显示,Code 为条码
        /// </summary>
        public Bind[] GetMdcRoomByChsCode(string chsCode)
        {
            // Builds one Bind per row found. Each shows name, standards, production factory and
            // stock, and carries the barcode as Code; no match gives an empty array.
            DataTable dt = storageManageFCD.GetMdcRoomByChsCode(chsCode, "");
            Bind[] binds = new Bind[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                binds[i] = new Bind(string.Format("{0} {1} {2} 库存:{3}", row["Name"], row["Standards"], row["ProductionFactory"], row["Count"]), row["BarCode"].ToString());
            }
            return binds;
        }

        /// <summary>
        /// 按拼音码查中药:Name 显示,Code 为中药编号
        /// </summary>
        public Bind[] GetMdcChsRoomByChsCode(string chsCode)
        {
            DataTable dt = storageManageFCD.GetMdcChsRoomByChsCode(chsCode);
            Bind[] binds = new Bind[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                // Herbal rows show name, standards and production area with no stock figure, and
                // carry the herbal ID as Code.
                binds[i] = new Bind(string.Format("{0} {1} {2}", row["Name"], row["Standards"], row["ProductionArea"]), row["ID"].ToString());
            }
            return binds;
        }

        /// <summary>
        /// 西药的定价方式: Name is the price type (BaseInfo C/JG) and its price, Code the PriceCode,
        /// Tag the MdcPrice that the sale list's PriceName cell takes.
        /// </summary>
        public Bind[] GetMdcPriceList(string barCode)
        {
            DataTable prices = mdcPriceBLL.GetMdcPrice(barCode);
            // The price type names are read once and looked up for each price.
            DataTable types = baseInfoBLL.GetBaseInfoJG();
            Bind[] binds = new Bind[prices.Rows.Count];
            for (int i = 0; i < prices.Rows.Count; i++)
            {
                MdcPrice price = new MdcPrice();
                price.BarCode = barCode;
                price.PriceCode = prices.Rows[i]["PriceCode"].ToString();
                price.PriceValue = Convert.ToSingle(prices.Rows[i]["PriceValue"]);
                // Quotes in the code are doubled so the DataTable.Select filter stays a valid
                // string literal; for example, A'1 becomes 'A''1'.
                DataRow[] type = types.Select("Code='" + price.PriceCode.Replace("'", "''") + "'");
                // A price code with no matching type is shown as the code itself.
                string name = type.Length > 0 ? type[0]["Name"].ToString() : price.PriceCode;
                // The display text ends with the price to two decimals, so a PriceValue of 12.5
                // shows as 12.50.
                binds[i] = new Bind(name + " " + price.PriceValue.ToString("0.00"), price.PriceCode, price);
            }
            return binds;
        }

        /// <summary>
        /// 中药的定价方式:Tag 为 MdcPrice(销售列表 PriceName 的值)
        /// </summary>
        public Bind[] GetMdcChsPriceList(string chsMdcID)
        {
            DataTable prices = mdcChsPriceBLL.GetMdcChsPrice(chsMdcID);
            DataTable types = baseInfoBLL.GetBaseInfoJG();
            Bind[] binds = new Bind[prices.Rows.Count];
            for (int i = 0; i < prices.Rows.Count; i++)
            {
                MdcPrice price = new MdcPrice();
                // The herbal ID is stored in MdcPrice.BarCode, so code that reads the Tag finds
                // the ID there.
                price.BarCode = chsMdcID;
                price.PriceCode = prices.Rows[i]["PriceCode"].ToString();
                price.PriceValue = Convert.ToSingle(prices.Rows[i]["PriceValue"]);
                string name = price.PriceCode;
                // Scans every type row without stopping, so if a code appears more than once the
                // last match supplies the name.
                foreach (DataRow type in types.Rows)
                {
                    if (type["Code"].ToString() == price.PriceCode)
                        name = type["Name"].ToString();
                }
                binds[i] = new Bind(name + " " + price.PriceValue.ToString("0.00"), price.PriceCode, price);
            }
            return binds;
        }

        /// <summary>
        /// 西药的批次:Code 为入库日期文本,Tag 为批次行(销售列表 BatchInfo 的值)
        /// </summary>
        public Bind[] GetMdcBatchList(string barCode)
        {
            // Builds one Bind per batch row in the order MdcBatchBLL returns them.
            DataTable batches = mdcBatchBLL.GetMdcBatch(barCode);
            Bind[] binds = new Bind[batches.Rows.Count];
            for (int i = 0; i < batches.Rows.Count; i++)
            {
                DataRow row = batches.Rows[i];
                string name = string.Format("批号:{0} 入库:{1} 库存:{2} 价格:{3}", row["BatchNumber"], row["InStorageDate"], row["Count"], row["OutPrice"]);
                // Code is InStorageDate turned into text by ToString(), and Tag is the batch
                // DataRow itself, not a copy of its values.
                binds[i] = new Bind(name, row["InStorageDate"].ToString(), row);
            }
            return binds;
        }

        /// <summary>
        /// 付款方式(基础数据 C/JS)
        /// </summary>
        public Bind[] GetMdsJS()
        {
            // 现金 and 会员卡 are the fixed ways (000001, 000002) that the query leaves out.
            DataTable dt = baseInfoBLL.GetBaseInfos('C', "JS");
            // Two fixed entries plus one per query row: three rows give five Binds, with the rows
            // at indexes 2 to 4.
            Bind[] binds = new Bind[dt.Rows.Count + 2];
            binds[0] = new Bind("现金", "000001");
            binds[1] = new Bind("会员卡", "000002");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                binds[i + 2] = new Bind(dt.Rows[i]["Name"].ToString(), dt.Rows[i]["Code"].ToString());
            }
            return binds;
        }

        public Bind[] GetMdsChsJS()
        {
            // Herbal sales use the same payment ways as western sales.
            return GetMdsJS();
        }
        #endregion

        #region 销售
        /// <summary>
        /// 西药出库:每行按批次减库存并写零售表
        /// </summary>
        public void SellOut(DataGridView dataGrid, string consumptionID)
        {
            // Every row of the grid is read. Each row must hold values in the cells below, because
            // calling ToString() on a null cell Value throws.
            foreach (DataGridViewRow curRow in dataGrid.Rows)
            {
                Retail retail = new Retail();
                retail.BarCode = curRow.Cells["BarCode"].Value.ToString();
                retail.ConsumptionID = consumptionID;
                // Counts, discount and prices are parsed from the cell text using the current
                // culture's rules.
                retail.Count = int.Parse(curRow.Cells["SellCount"].Value.ToString());
                retail.Discount = float.Parse(curRow.Cells["Discount"].Value.ToString());
                retail.InPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());
                retail.OutPrice = float.Parse(curRow.Cells["OutPrice"].Value.ToString());
                // RetailDate keeps only today's date, with the time at midnight.
                retail.RetailDate = DateTime.Now.Date;
                retail.UnitCode = curRow.Cells["UnitCode"].Value.ToString();
                // The in-storage date read back from the cell tells OutSell which batch the row
                // belongs to.
                retail.InStorageDate = DateTime.Parse(curRow.Cells["InStorageDate"].Value.ToString());
                // Convert.ToString turns a null PriceCode into an empty string instead of
                // throwing.
                retail.PriceCode = Convert.ToString(curRow.Cells["PriceCode"].Value);
                // SupervisionCode is read only when the grid has that column; otherwise it keeps
                // the Retail default.
                if (curRow.DataGridView.Columns.Contains("SupervisionCode"))
                    retail.SupervisionCode = Convert.ToString(curRow.Cells["SupervisionCode"].Value);
                // Each row goes to OutSell as soon as it is built. An exception on a later row
                // therefore comes after the earlier rows have already been passed on.
                mdcBatchBLL.OutSell(retail.BarCode, retail.Count, retail);
            }
        }

        /// <summary>
        /// 中药出库:数量为每剂数量乘剂数
        /// </summary>
        public void SellChsOut(DataGridView dataGrid, string consumptionID)
        {
            foreach (DataGridViewRow curRow in dataGrid.Rows)
            {
                RetailChs retail = new RetailChs();
                retail.ChsMdcID = curRow.Cells["ChsMdcID"].Value.ToString();
                retail.ConsumptionID = consumptionID;
                float amount = 1;
                // Amount defaults to 1 when its cell is null or holds empty text.
                if (curRow.Cells["Amount"].Value != null && curRow.Cells["Amount"].Value.ToString() != "")
                    amount = float.Parse(curRow.Cells["Amount"].Value.ToString());
                // The quantity taken out is SellCount times Amount; for example, 10 per dose over
                // 3 doses gives 30.
                retail.Count = float.Parse(curRow.Cells["SellCount"].Value.ToString()) * amount;
                retail.Discount = float.Parse(curRow.Cells["Discount"].Value.ToString());
                retail.InPrice = float.Parse(curRow.Cells["InPrice"].Value.ToString());
                retail.OutPrice = float.Parse(curRow.Cells["OutPrice"].Value.ToString());
                retail.RetailDate = DateTime.Now.Date;
                retail.UnitCode = curRow.Cells["UnitCode"].Value.ToString();
                retail.InStorageDate = DateTime.Parse(curRow.Cells["InStorageDate"].Value.ToString());
                retail.PriceCode = Convert.ToString(curRow.Cells["PriceCode"].Value);
                // Herbal rows set no SupervisionCode, unlike SellOut.
                mdcChsBatchBLL.OutSell(retail.ChsMdcID, retail.Count, retail);
            }
        }

        public int InsertConsumption(Consumption consumption)
        {
            return consumptionBLL.Insert(consumption);
        }

        /// <summary>
        /// 记录一单的付款(付款方式为基础数据 C/JS 的编码)
        /// </summary>
        public int SaveConsmPayWay(string consumptionID, float pay, string payWay)
        {
            // Writes one ConsumptionPay row per call, so a sale paid two ways needs two calls with
            // the same consumptionID.
            ConsumptionPay consumptionPay = new ConsumptionPay();
            consumptionPay.ConsumptionID = consumptionID;
            consumptionPay.Pay = pay;
            consumptionPay.PayWay = payWay;
            return consumptionPayBLL.Insert(consumptionPay);
        }

        public int InsertGuideRecord(string consumptionID, int guider)
        {
            return consumptionBLL.InsertGuideRecord(consumptionID, guider);
        }
        #endregion

        #region 收款统计
        public DataTable GetMdcPaySum(DateTime date, string worker)
        {
            // Payment totals for one worker on one date, western and herbal kept apart.
            return consumptionPayBLL.GetPayMdc(date, worker);
        }

        public DataTable GetMdcChsPaySum(DateTime date, string worker)
        {
            return consumptionPayBLL.GetPayChsMdc(date, worker);
        }

        public decimal GetMdcReturnSum(string worker)
        {
            // Passes false to the BLL. SaleMedicineFCD hides this method with new and passes true.
            // Because the method is not virtual, a SaleMedicineFCD used through a SellMedicineFCD
            // reference still runs this false version.
            return returnedMedicineBLL.GetReturnMdcSum(worker, false);
        }

        public decimal GetMdcChsReturnSum(string worker)
        {
            // Herbal form of GetMdcReturnSum, hidden in the same way by SaleMedicineFCD.
            return returnedMedicineBLL.GetReturnMdcChsSum(worker, false);
        }
        #endregion

        #region 小票重打
        public DataTable GetRetail(string consumptionID)
        {
            // Returns a stored sale's western lines, which are read when a receipt is reprinted.
            return retailBLL.GetRetailList(consumptionID);
        }

        public DataTable GetRetailChs(string consumptionID)
        {
            return retailChsBLL.GetRetailChsList(consumptionID);
        }
        #endregion

        #region 会员
        public DataTable GetMemberCardByID(string id)
        {
            return memberCardBLL.GetMemberCardByID(id);
        }

        public DataTable GetMemberCardByIdentity(string identity)
        {
            return memberCardBLL.GetMemberCardByIdentity(identity);
        }

        public DataTable GetMemberCardByPhone(string phone)
        {
            return memberCardBLL.GetMemberCardByPhone(phone);
        }

        /// <summary>
        /// 按常用药查会员:Name 显示,Code 为会员卡号(IdentityCard)
        /// </summary>
        public Bind[] GetMemberCardByDrugName(string drugName)
        {
            DataTable dt = memberCardBLL.GetMemberCardByDrugName(drugName);
            Bind[] binds = new Bind[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = dt.Rows[i];
                // Each Bind shows the member's name with the drug name and carries IdentityCard as
                // Code. Every returned row becomes one Bind, so a member listed under several
                // drugs appears once per row.
                binds[i] = new Bind(string.Format("{0} {1}", row["Name"], row["DrugName"]), row["IdentityCard"].ToString());
            }
            return binds;
        }

        public MemberConsumption GetMemberConsumption(string consumptionID)
        {
            return memberCardBLL.GetMemberConsumption(consumptionID);
        }

        public int InsertMemberConsumption(MemberConsumption memberConsumption)
        {
            // Records the member's part in a sale; the card balance changes only through
            // UpdateMemberCard.
            return memberCardBLL.Insert(memberConsumption);
        }

        public int InsertMemberFillCash(MemberFillCash memberFillCash)
        {
            return memberCardBLL.InsertMemberFillCash(memberFillCash);
        }

        /// <summary>
        /// 会员卡余额与积分(新值)
        /// </summary>
        public int UpdateMemberCard(string id, string identityCard, float cash, float fraction)
        {
            return memberCardBLL.Update(id, identityCard, cash, fraction);
        }
        #endregion
    }
}
